// Stand-in for UnityEngine.UI.Graphic: holds the colour and material the code sets; nothing is drawn.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        // Unity's default UI material, shared by every graphic that has none of its own.
        private static Material _defaultMaterial;

        [SerializeField]
        private Color _color = Color.white;

        [SerializeField]
        private Material _material;

        public virtual Color color
        {
            get { return _color; }
            set { _color = value; }
        }

        public virtual Material material
        {
            get
            {
                if (_material != null)
                {
                    return _material;
                }
                if (_defaultMaterial == null)
                {
                    _defaultMaterial = new Material(Shader.Find("UI/Default"));
                }
                return _defaultMaterial;
            }
            set { _material = value; }
        }

        // A UI object made by the core always has a RectTransform.
        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }
    }
}
