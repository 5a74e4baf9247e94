// Stand-in for UnityEngine.PrimitiveType: the shape the game has GameObject.CreatePrimitive make.
namespace UnityEngine
{
    public enum PrimitiveType
    {
        Sphere = 0
    }
}
