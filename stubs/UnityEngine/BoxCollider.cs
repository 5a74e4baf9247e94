// Stand-in for UnityEngine.BoxCollider: a box given by center and size in the object's local space.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        [SerializeField]
        private Vector3 _center = Vector3.zero;

        [SerializeField]
        private Vector3 _size = Vector3.one;

        public Vector3 center
        {
            get { return _center; }
            set { _center = value; }
        }

        public Vector3 size
        {
            get { return _size; }
            set { _size = value; }
        }

        internal override Vector3 BoxCenter => _center;
        internal override Vector3 BoxSize => _size;
    }
}
