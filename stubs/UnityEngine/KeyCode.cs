// Stand-in for UnityEngine.KeyCode: the key the game reads (the player's key command names it), with Unity's value.
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27
    }
}
