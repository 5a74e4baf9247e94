// Stand-in for UnityEngine.Sprite: the value of Image.overrideSprite; no art is loaded.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
    }
}
