// Stand-in for UnityEngine.SceneManagement.SceneManager: empty, so the namespace the code imports exists.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
