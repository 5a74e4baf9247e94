// Stand-in for UnityEngine.UI.HorizontalOrVerticalLayoutGroup: holds the spacing.
namespace UnityEngine.UI
{
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField]
        private float _spacing;

        public float spacing
        {
            get { return _spacing; }
            // Only stored; Unity also marks the layout dirty.
            set { _spacing = value; }
        }
    }
}
