/*
 * Keeps one shared shadow object for the whole process. CreateIt builds it once and keeps it
 * across scene loads. ShowIt and HideIt forward to it, and do nothing until CreateIt has run.
 */
using tools.mobileFastShadow;
using UnityEngine;

public class EnvFastShadow
{
    private static FastShadow _fastShadow = null;

    public static void CreateIt()
    {
        if (_fastShadow == null)
        {
            _fastShadow = FastShadowResource.GetFastShadow(null);
            _fastShadow.CreateIt();
            Object.DontDestroyOnLoad(_fastShadow.gameObject);
        }
    }

    public static void ShowIt(IFastShadow iFastShadow)
    {
        if (_fastShadow != null)
        {
            _fastShadow.ShowIt(iFastShadow);
        }
    }

    public static void HideIt()
    {
        if (_fastShadow != null)
        {
            _fastShadow.HideIt();
        }
    }
}
