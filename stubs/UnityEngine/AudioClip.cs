// Stand-in for UnityEngine.AudioClip: a blank clip that has only its name.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        // Made by Resources.Load, as in Unity.
        internal AudioClip()
        {
        }
    }
}
