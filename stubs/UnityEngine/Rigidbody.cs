// Stand-in for UnityEngine.Rigidbody: holds the body's settings and velocity; the physics step is not written yet.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        [SerializeField]
        private bool _isKinematic;

        [SerializeField]
        private bool _useGravity = true;

        [SerializeField]
        private float _drag;

        [SerializeField]
        private float _angularDrag = 0.05f;

        [SerializeField]
        private float _mass = 1f;

        public Vector3 velocity { get; set; }

        public Vector3 angularVelocity { get; set; }

        public bool isKinematic
        {
            get { return _isKinematic; }
            set { _isKinematic = value; }
        }

        public bool useGravity
        {
            get { return _useGravity; }
            set { _useGravity = value; }
        }

        public float drag
        {
            get { return _drag; }
            set { _drag = value; }
        }

        public float angularDrag
        {
            get { return _angularDrag; }
            set { _angularDrag = value; }
        }

        public float mass
        {
            get { return _mass; }
            set { _mass = value; }
        }

        public void AddForce(Vector3 force)
        {
            AddForce(force, ForceMode.Force);
        }

        // Applied by the physics step, which comes with the world's issue.
        public void AddForce(Vector3 force, ForceMode mode)
        {
        }

        // Applied by the physics step, which comes with the world's issue.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
        }
    }
}
