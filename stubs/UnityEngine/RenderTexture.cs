// Stand-in for UnityEngine.RenderTexture: a texture a camera could draw into; nothing is drawn.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
        }

        public bool Create()
        {
            return true;
        }
    }
}
