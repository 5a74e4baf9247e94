// Stand-in for UnityEngine.AndroidJavaObject: off a device there is no Java VM, so every call throws.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal const string NoJavaVm = "no Java VM off a device";

        // Only AndroidJavaClass comes here; its constructor throws first.
        internal AndroidJavaObject()
        {
        }

        public T Call<T>(string methodName, params object[] args)
        {
            throw new Exception("AndroidJavaObject.Call: " + NoJavaVm);
        }

        public void Call(string methodName, params object[] args)
        {
            throw new Exception("AndroidJavaObject.Call: " + NoJavaVm);
        }

        public T GetStatic<T>(string fieldName)
        {
            throw new Exception("AndroidJavaObject.GetStatic: " + NoJavaVm);
        }
    }
}
