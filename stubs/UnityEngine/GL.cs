// Stand-in for UnityEngine.GL: keeps the culling flag; nothing is drawn.
namespace UnityEngine
{
    public static class GL
    {
        public static bool invertCulling { get; set; }
    }
}
