// Stand-in for UnityEngine.UI.Image: holds the sprite and fill the code sets.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        [SerializeField]
        private float _fillAmount = 1f;

        public Sprite overrideSprite { get; set; }

        public float fillAmount
        {
            get { return _fillAmount; }
            set { _fillAmount = Mathf.Clamp01(value); }
        }
    }
}
