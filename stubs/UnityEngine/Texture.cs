// Stand-in for UnityEngine.Texture: the base of RenderTexture and the value of RawImage.texture.
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
