// Stand-in for UnityEngine.RaycastHit: where a ray hit and which collider.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }

        // Set by Physics when it reports a hit.
        public Collider collider { get; internal set; }

        public Transform transform
        {
            get { return collider != null ? collider.transform : null; }
        }
    }
}
