// Stand-in for UnityEngine.KeyCode: the few keys the player's key command names, with Unity's values.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Return = 13,
        Escape = 27,
        Space = 32
    }
}
