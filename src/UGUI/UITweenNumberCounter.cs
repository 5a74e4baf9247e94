using UnityEngine;
using UnityEngine.UI;

namespace UGUI
{
    /// <summary>
    /// Count a number from 'from' to 'to' in the Text on the same object.
    /// </summary>
    [RequireComponent(typeof(Text))]
    [AddComponentMenu("UI动画/数字动画")]
    public class UITweenNumberCounter : UITweenerBase
    {
        public uint from;
        public uint to;
        private Text mText;

        public Text cachedText { get { if (mText == null) mText = GetComponent<Text>(); return mText; } }

        /// <summary>
        /// Tween the value.
        /// </summary>
        protected override void OnUpdate(float factor, bool isFinished)
        {
            // Counted in double, so large totals stay exact and factor 1 lands on 'to'.
            cachedText.text = ((uint)System.Math.Round(from + ((double)to - from) * Mathf.Clamp01(factor))).ToString();
        }
    }
}
