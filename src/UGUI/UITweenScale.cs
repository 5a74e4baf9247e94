using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// Tween the object's scale; the same tween as Tween3DScale.
    /// </summary>
    [AddComponentMenu("UI动画/缩放动画")]
    public class UITweenScale : Tween3DScale
    {
    }
}
