// Stand-in for UnityEngine.ScriptableObject: the base of the game's asset holders.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }
}
