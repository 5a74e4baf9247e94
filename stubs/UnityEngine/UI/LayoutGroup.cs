// Stand-in for UnityEngine.UI.LayoutGroup: holds the padding; children are not laid out.
using UnityEngine;

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : MonoBehaviour
    {
        [SerializeField]
        private RectOffset _padding = new RectOffset();

        public RectOffset padding
        {
            get { return _padding; }
            set { _padding = value; }
        }
    }
}
