// Stand-in for UnityEngine.RectTransform: a Transform that keeps the UI layout values the code sets.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public enum Edge
        {
            Left = 0,
            Right = 1,
            Top = 2,
            Bottom = 3
        }

        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        // Anchors are not laid out here, so the anchored position is the local position.
        public Vector3 anchoredPosition3D
        {
            get => localPosition;
            set => localPosition = value;
        }

        /// <summary>
        /// Only sizeDelta counts here; Unity adds the parent's size spanned by the anchors and uses
        /// the pivot.
        /// </summary>
        public Rect rect => new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y);

        /// <summary>
        /// Anchors stay put, unlike Unity.
        /// </summary>
        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            bool horizontal = edge == Edge.Left || edge == Edge.Right;
            sizeDelta = horizontal ? new Vector2(size, sizeDelta.y) : new Vector2(sizeDelta.x, size);
            float offset = inset + size / 2f;
            Vector3 p = localPosition;
            localPosition = horizontal ? new Vector3(edge == Edge.Left ? offset : -offset, p.y, p.z) : new Vector3(p.x, edge == Edge.Bottom ? offset : -offset, p.z);
        }

        internal void CopyRect(RectTransform source)
        {
            anchorMin = source.anchorMin;
            anchorMax = source.anchorMax;
            sizeDelta = source.sizeDelta;
        }
    }
}
