using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// Tween the object's local position.
    /// </summary>
    [RequireComponent(typeof(Transform))]
    [AddComponentMenu("UI动画/3D位置动画")]
    public class Tween3DPosition : UITweenerBase
    {
        public Vector3 from;
        public Vector3 to;
        private Transform mTrans;

        public Transform cachedTransform { get { if (mTrans == null) mTrans = GetComponent<Transform>(); return mTrans; } }

        public Vector3 value { get { return cachedTransform.localPosition; } set { cachedTransform.localPosition = value; } }

        /// <summary>
        /// Tween the value.
        /// </summary>
        protected override void OnUpdate(float factor, bool isFinished)
        {
            value = new Vector3(Mathf.Lerp(from.x, to.x, factor), Mathf.Lerp(from.y, to.y, factor), Mathf.Lerp(from.z, to.z, factor));
        }
    }
}
