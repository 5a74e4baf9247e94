using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// Tween the object's scale.
    /// </summary>
    [RequireComponent(typeof(Transform))]
    [AddComponentMenu("UI动画/3D缩放动画")]
    public class Tween3DScale : UITweenerBase
    {
        public Vector3 from;
        public Vector3 to;
        private Transform mTrans;

        public Transform cachedTransform { get { if (mTrans == null) mTrans = GetComponent<Transform>(); return mTrans; } }

        public Vector3 value { get { return cachedTransform.localScale; } set { cachedTransform.localScale = value; } }

        /// <summary>
        /// Tween the value.
        /// </summary>
        protected override void OnUpdate(float factor,bool isFinished)
        {
            // Lerp clamps the factor per axis, so Back and Elastic overshoot outside 0..1 is cut
            // off at from or to.
            value = new Vector3(Mathf.Lerp(from.x, to.x, factor), Mathf.Lerp(from.y, to.y, factor), Mathf.Lerp(from.z, to.z, factor));
        }

        static public Tween3DScale Begin(GameObject go, float duration, Vector3 targetScale)
        {
            Tween3DScale comp = Begin<Tween3DScale>(go, duration);
            // from is read after the base Begin has set up the component. A non-positive duration
            // has already sampled at that point, so it is the current scale.
            comp.from = comp.value;
            comp.to = targetScale;

            // Re-samples now that from and to are set, so a zero duration lands exactly on
            // targetScale.
            if (duration <= 0f)
            {
                comp.Sample(1f, true);
                comp.enabled = false;
            }
            return comp;
        }
    }
}
