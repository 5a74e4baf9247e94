// Stand-in for UnityEngine.Renderer: keeps the material and settings the code sets; nothing is drawn.
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Renderer : Component
    {
        // Each renderer's own instance, made on first use as Unity's material getter does.
        private Material _material;

        [SerializeField]
        private ShadowCastingMode _shadowCastingMode = ShadowCastingMode.On;

        [SerializeField]
        private Vector4 _lightmapScaleOffset = new Vector4(1f, 1f, 0f, 0f);

        [SerializeField]
        private bool _receiveShadows = true;

        [SerializeField]
        private int _lightmapIndex = -1;

        /// <summary>
        /// Get-only here; Unity's Renderer.material can also be assigned.
        /// </summary>
        public Material material
        {
            get
            {
                if (_material == null)
                {
                    // Always a fresh Standard material here; Unity copies the renderer's shared
                    // material instead.
                    _material = new Material(Shader.Find("Standard"));
                }
                return _material;
            }
        }

        public ShadowCastingMode shadowCastingMode
        {
            get { return _shadowCastingMode; }
            set { _shadowCastingMode = value; }
        }

        public Vector4 lightmapScaleOffset
        {
            get { return _lightmapScaleOffset; }
            set { _lightmapScaleOffset = value; }
        }

        public bool receiveShadows
        {
            get { return _receiveShadows; }
            set { _receiveShadows = value; }
        }

        public int lightmapIndex
        {
            get { return _lightmapIndex; }
            set { _lightmapIndex = value; }
        }
    }
}
