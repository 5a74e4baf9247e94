// Stand-in for UnityEngine.Collider: enabled and isTrigger, and its box for PhysicsWorld (a plain Collider is a unit box).
namespace UnityEngine
{
    public class Collider : Component
    {
        [SerializeField]
        private bool _enabled = true;

        [SerializeField]
        private bool _isTrigger;

        public Collider()
        {
            PhysicsWorld.Add(this);
        }

        // A collider's own switch: Collider is a Component, not a Behaviour.
        public bool enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public bool isTrigger
        {
            get { return _isTrigger; }
            set { _isTrigger = value; }
        }

        // The box in the object's local space.
        internal virtual Vector3 BoxCenter => Vector3.zero;
        internal virtual Vector3 BoxSize => Vector3.one;

        // The world-axis-aligned bounds of the box as the transform places, turns and scales it.
        internal void GetBounds(out Vector3 min, out Vector3 max)
        {
            Transform t = transform;
            Vector3 center = t.TransformPoint(BoxCenter);
            Vector3 half = Vector3.Scale(BoxSize, t.lossyScale) * 0.5f;
            Quaternion r = t.rotation;
            Vector3 ex = Abs(r * new Vector3(half.x, 0f, 0f));
            Vector3 ey = Abs(r * new Vector3(0f, half.y, 0f));
            Vector3 ez = Abs(r * new Vector3(0f, 0f, half.z));
            Vector3 extents = ex + ey + ez;
            min = center - extents;
            max = center + extents;
        }

        private static Vector3 Abs(Vector3 v)
        {
            return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z));
        }
    }
}
