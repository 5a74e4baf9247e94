// Stand-in for UnityEngine.TrailRenderer: no trail is kept, so Clear has nothing to drop.
namespace UnityEngine
{
    public class TrailRenderer : Renderer
    {
        public void Clear()
        {
        }
    }
}
