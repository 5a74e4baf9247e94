// Stand-in for UnityEngine.Behaviour: the enabled switch, which sends OnEnable/OnDisable to scripts.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        [SerializeField]
        private bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                if (this is MonoBehaviour mb)
                {
                    mb.EnabledChanged();
                }
            }
        }

        public bool isActiveAndEnabled => _enabled && gameObject.activeInHierarchy;
    }
}
