// Stand-in for UnityEngine.Material: keeps the colours and vectors set on it; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, Vector4> _vectors = new Dictionary<string, Vector4>();

        public Material(Shader shader)
        {
        }

        public void SetColor(string name, Color value)
        {
            _colors[name] = value;
        }

        public void SetVector(string name, Vector4 value)
        {
            _vectors[name] = value;
        }
    }
}
