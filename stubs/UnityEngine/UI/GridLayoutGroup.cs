// Stand-in for UnityEngine.UI.GridLayoutGroup: holds the cell size and spacing.
using UnityEngine;

namespace UnityEngine.UI
{
    public class GridLayoutGroup : LayoutGroup
    {
        [SerializeField]
        private Vector2 _cellSize = new Vector2(100f, 100f);

        [SerializeField]
        private Vector2 _spacing = Vector2.zero;

        public Vector2 cellSize
        {
            get { return _cellSize; }
            // Only stored; Unity also marks the layout for rebuild.
            set { _cellSize = value; }
        }

        public Vector2 spacing
        {
            get { return _spacing; }
            set { _spacing = value; }
        }
    }
}
