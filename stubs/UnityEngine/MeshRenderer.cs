// Stand-in for UnityEngine.MeshRenderer: a Renderer; its members come from Renderer.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
