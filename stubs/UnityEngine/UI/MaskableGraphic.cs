// Stand-in for UnityEngine.UI.MaskableGraphic: the base of Image, RawImage and Text.
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
    }
}
