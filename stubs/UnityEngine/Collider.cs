// Stand-in for UnityEngine.Collider: holds enabled and isTrigger; the physics step is not written yet.
namespace UnityEngine
{
    public class Collider : Component
    {
        [SerializeField]
        private bool _enabled = true;

        [SerializeField]
        private bool _isTrigger;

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
    }
}
