// Stand-in for UnityEngine.RectOffset: a layout group's padding (the code reads only top).
using System;

namespace UnityEngine
{
    [Serializable]
    public class RectOffset
    {
        public int top { get; set; }
    }
}
