// Stand-in for tools.mobileFastShadow.MobileFastShadow: the shadow camera; no shadow is drawn here.
using UnityEngine;

namespace tools.mobileFastShadow
{
    public class MobileFastShadow : MonoBehaviour
    {
        // Would set up the shadow camera and its texture; there is nothing to draw.
        public void CreateIt()
        {
        }
    }
}
