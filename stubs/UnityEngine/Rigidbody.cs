// Stand-in for UnityEngine.Rigidbody: velocity, gravity, drag and added forces, integrated by PhysicsWorld each fixed step.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        private static readonly Vector3 Gravity = new Vector3(0f, -9.81f, 0f);

        [SerializeField]
        private bool _isKinematic;

        [SerializeField]
        private bool _useGravity = true;

        [SerializeField]
        private float _drag;

        [SerializeField]
        private float _angularDrag = 0.05f;

        // Forces wait for the next step, as in Unity: one sum applied over the step, one applied at once.
        private Vector3 _force;
        private Vector3 _impulse;

        public Rigidbody()
        {
            PhysicsWorld.Add(this);
        }

        public Vector3 velocity { get; set; }

        // Radians per second.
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

        public void AddForce(Vector3 force)
        {
            AddForce(force, ForceMode.Force);
        }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force:
                    _force += force;
                    break;
                case ForceMode.Impulse:
                    _impulse += force;
                    break;
                case ForceMode.VelocityChange:
                    _impulse += force;
                    break;
            }
        }

        // Pushes away from the explosion, falling off linearly to nothing at the radius.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 direction = transform.position - explosionPosition;
            float distance = direction.magnitude;
            float wearoff = 1f;
            if (explosionRadius > 0f)
            {
                if (distance > explosionRadius)
                {
                    return;
                }
                wearoff = 1f - distance / explosionRadius;
            }
            AddForce(direction.normalized * (explosionForce * wearoff), ForceMode.Force);
        }

        // One fixed step: forces, gravity and drag into the velocities, then the transform moved by them.
        internal void Step(float dt)
        {
            if (_isKinematic)
            {
                ClearForces();
                return;
            }
            Vector3 v = velocity + _impulse + _force * dt;
            if (_useGravity)
            {
                v += Gravity * dt;
            }
            v *= Mathf.Max(0f, 1f - _drag * dt);
            velocity = v;
            ClearForces();
            transform.position += v * dt;

            Vector3 w = angularVelocity * Mathf.Max(0f, 1f - _angularDrag * dt);
            angularVelocity = w;
            float angle = w.magnitude * dt;
            if (angle > 0f)
            {
                Vector3 axis = w.normalized * Mathf.Sin(angle * 0.5f);
                transform.rotation = new Quaternion(axis.x, axis.y, axis.z, Mathf.Cos(angle * 0.5f)) * transform.rotation;
            }
        }

        // A body off the scene (inactive) keeps no forces, as Unity drops them with it.
        internal void ClearForces()
        {
            _force = Vector3.zero;
            _impulse = Vector3.zero;
        }
    }
}
