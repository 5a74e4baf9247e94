// Stand-in for UnityEngine.Rendering.ShadowCastingMode: a renderer's shadow setting.
namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off = 0,
        On = 1
    }
}
