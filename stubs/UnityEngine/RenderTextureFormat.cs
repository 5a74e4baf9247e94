// Stand-in for UnityEngine.RenderTextureFormat: a render texture's pixel format.
namespace UnityEngine
{
    public enum RenderTextureFormat
    {
        ARGB32 = 0
    }
}
