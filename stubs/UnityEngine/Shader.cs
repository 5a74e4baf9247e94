// Stand-in for UnityEngine.Shader: only a name.
namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private Shader()
        {
        }

        // Every shader exists here: returns one named as asked.
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }
}
