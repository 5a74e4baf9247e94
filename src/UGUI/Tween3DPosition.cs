using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// Tween a 3D object's local position; the same tween as UITweenPosition.
    /// </summary>
    [AddComponentMenu("UI动画/3D位置动画")]
    public class Tween3DPosition : UITweenPosition
    {
    }
}
