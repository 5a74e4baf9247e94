using UnityEngine;
using UnityEngine.UI;

namespace UGUI
{
    /// <summary>
    /// Tween the colour of the Graphic (an Image or a Text) on the same object.
    /// </summary>
    [AddComponentMenu("UI动画/颜色动画")]
    public class UITweenColor : UITweenerBase
    {
        public Color from;
        public Color to;
        private Graphic mGraphic;

        public Graphic cachedGraphic { get { if (mGraphic == null) mGraphic = GetComponent<Graphic>(); return mGraphic; } }

        public Color value { get { return cachedGraphic.color; } set { cachedGraphic.color = value; } }

        /// <summary>
        /// Tween the value.
        /// </summary>
        protected override void OnUpdate(float factor, bool isFinished)
        {
            value = new Color(Mathf.Lerp(from.r, to.r, factor), Mathf.Lerp(from.g, to.g, factor), Mathf.Lerp(from.b, to.b, factor), Mathf.Lerp(from.a, to.a, factor));
        }
    }
}
