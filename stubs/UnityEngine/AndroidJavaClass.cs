// Stand-in for UnityEngine.AndroidJavaClass: off a device there is no Java VM, so making one throws.
using System;

namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
            throw new Exception("AndroidJavaClass(" + className + "): " + NoJavaVm);
        }
    }
}
