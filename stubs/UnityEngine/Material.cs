// Stand-in for UnityEngine.Material: colours and vectors set on it go nowhere, as nothing is drawn.
namespace UnityEngine
{
    public class Material : Object
    {
        public Material(Shader shader)
        {
        }

        public void SetColor(string name, Color value)
        {
        }

        public void SetVector(string name, Vector4 value)
        {
        }
    }
}
