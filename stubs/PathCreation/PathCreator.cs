// Stand-in for PathCreation.PathCreator: the component that holds a path.
using UnityEngine;

namespace PathCreation
{
    public class PathCreator : MonoBehaviour
    {
        public VertexPath path = new VertexPath();
    }
}
