// Stand-in for UnityEngine.AudioListener: a marker component; nothing is heard.
namespace UnityEngine
{
    public class AudioListener : Behaviour
    {
    }
}
