using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UGUI
{
    /// <summary>
    /// Tween擴充,取代原本UITwenner_V2.cs,增加延遲pingpong動畫,跑完呼叫外部程式
    /// </summary>
    public abstract class UITweenerBase : MonoBehaviour
    {
        /// <summary>
        /// Set only while the finish event of a Once tween is being invoked, so listeners can read
        /// which tween finished. While it is set, a finish raised from inside a listener does not
        /// invoke its own event.
        /// </summary>
        public static UITweenerBase current;
        /// <summary>
        /// Color效果曲線
        /// </summary>
        [HideInInspector]
        public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
        /// <summary>
        /// Play循環方式
        /// </summary>
        [HideInInspector]
        public Method method = Method.Linear;
        /// <summary>
        /// Tween循環方式
        /// </summary>
        [HideInInspector]
        public Style style = Style.Once;

        [HideInInspector]
        [SerializeField]
        public float delay = 0f;
        /// <summary>
        /// 使用階梯型曲线
        /// </summary>
        [HideInInspector]
        public bool steeperCurves = false;
        /// <summary>
        /// 是否忽略時間scale
        /// </summary>
        [HideInInspector]
        public bool ignoreTimeScale = true;
        /// <summary>
        /// Tween花費時間
        /// </summary>
        [HideInInspector]
        public float duration = 1f;
        /// <summary>
        /// 不套用Animation Curve
        /// </summary>
        [HideInInspector]
        public bool withoutCurve = false;
        /// <summary>
        /// Tween群組
        /// </summary>
        [HideInInspector]
        public int tweenGroup = 0;
        /// <summary>
        /// 動畫事件
        /// </summary>
        [SerializeField]
        PlayTweenFinishEvent mOnFinish = new PlayTweenFinishEvent();
        bool mStarted = false;
        float mStartTime = 0f;
        /// <summary>
        /// Starts positive, so the first lazy recompute in amountPerDelta keeps the forward sign.
        /// </summary>
        float mAmountPerDelta = 1000f;
        float mDuration = 0f;
        float mFactor = 0f;
        public float mDely;
        [HideInInspector]
        public string tweenName = string.Empty;

        public float amountPerDelta
        {
            get
            {
                // The rate is recomputed only when duration changes, and the current sign (the
                // direction) is kept. For example, duration 0.5 gives 2 factor units per second,
                // and duration 0 falls back to 1000.
                if (mDuration != duration)
                {
                    mDuration = duration;
                    // We can consider the amount per delta value as the inverse of duration
                    // adjusted to ensure any small duration will not result in too high or too low of a value
                    mAmountPerDelta = Abs((duration > 0f) ? 1f / duration : 1000f) * Mathf.Sign(mAmountPerDelta);
                }
                return mAmountPerDelta;
            }
        }

        /// <summary>
        /// Returns Abs for the specified value type, which lacks Abs
        /// </summary>
        /// <param name="value">value to determine the absolute value of</param>
        /// <returns>absolute value (non-negative)</returns>
        public static float Abs(float value)
        {
            return (value > 0f) ? value : -value;
        }

        /// <summary>
        /// Tween progress factor.
        /// The value is 0~1, changed every frame (in Update())
        /// </summary>
        public float tweenFactor
        {
            get { return mFactor; }
            set { mFactor = Mathf.Clamp01(value); }
        }

        /// <summary>
        /// Tween direction.
        /// </summary>
        public Tween.Direction direction
        {
            // Direction is encoded only in the sign of the rate. There is no separate field for
            // it.
            get { return (amountPerDelta < 0f) ? Tween.Direction.Reverse : Tween.Direction.Forward; }
        }

        /// <summary>
        /// This is the Unity editor Reset callback. It captures the current value as both ends only
        /// if the tween has not started.
        /// </summary>
        void Reset()
        {
            if (!mStarted)
            {
                SetStartToCurrentValue();
                SetEndToCurrentValue();
            }
        }
        /// <summary>
        /// ChildInit runs before the first sample, so subclasses are set up before OnUpdate is
        /// first called.
        /// </summary>
        protected virtual void Start()
        {
            InitState();
            FirstUpdate();
        }


        /// <summary>
        /// The delay is counted from the first call after mStarted is cleared, not from enable
        /// time. Until then only the start time is latched.
        /// </summary>
        protected void Atom_Update(float time, float delta)
        {
            if (!mStarted)
            {
                mStarted = true;
                mStartTime = time + delay;
            }
            // Still waiting for the start delay?
            if (time < mStartTime) return;

            // Advance the sampling factor
            mFactor += amountPerDelta * delta;
            // This timer always uses scaled Time.deltaTime, whatever ignoreTimeScale is set to. It
            // only drives the DelyPingPong pause cycle.
            mDely += Time.deltaTime;

            if (style == Style.Loop)
            {
                // Loop style simply resets the play factor after it exceeds 1.
                if (mFactor > 1f)
                {
                    // Keeps only the fractional overshoot, so 1.3 wraps to 0.3 instead of snapping
                    // to 0.
                    mFactor -= Mathf.Floor(mFactor);
                }
            }
            else if (style == Style.PingPong)
            {
                if (mFactor > 1f)
                {
                    // Reflects the overshoot back from the end and reverses the direction. For
                    // example, 1.3 becomes 0.7.
                    mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
                    mAmountPerDelta = -mAmountPerDelta;
                }
                else if (mFactor < 0)
                {
                    // Reflects an undershoot past the start. For example, -0.2 becomes 0.2, and
                    // the direction turns forward again.
                    mFactor = -mFactor;
                    mFactor -= Mathf.Floor(mFactor);
                    mAmountPerDelta = -mAmountPerDelta;
                }
            }
            else if (style == Style.DelyPingPong)
            {
                // Bouncing happens only during the first 2 seconds of each 5-second cycle. From 2
                // to 5 seconds the factor is not reflected. Sample clamps it, so the value rests
                // at whichever end it drifts past until the timer resets.
                if (mDely < 2)
                {
                    if (mFactor > 1f)
                    {
                        mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
                        mAmountPerDelta = -mAmountPerDelta;
                    }
                    else if (mFactor < 0f)
                    {
                        mFactor = -mFactor;
                        mFactor -= Mathf.Floor(mFactor);
                        mAmountPerDelta = -mAmountPerDelta;
                    }
                }
                else if (mDely >= 5f)
                {
                    mDely = 0f;
                }
            }

            // Style-based duration is indefinite or Once
            if ((style == Style.Once) && (duration == 0f || mFactor > 1f || mFactor < 0f))
            {
                // Ensure that the final value is set
                mFactor = Mathf.Clamp01(mFactor);
                Sample(mFactor, true);
                // This tween is done
                if (duration == 0f || (mFactor == 1f && mAmountPerDelta > 0f) || (mFactor == 0f && mAmountPerDelta < 0f))
                {
                    enabled = false;
                }

                // The finish event fires on every update that meets the condition above, not once
                // per play.
                if (current == null)
                {
                    current = this;
                    if (mOnFinish != null)
                    {
                        mOnFinish.Invoke(this);
                    }
                    current = null;
                }
            }
            else
            {
                // For an infinite duration or any other style type, simply sample
                Sample(mFactor, false);
            }
        }
        /// <summary>
        /// With a zero delta the factor does not advance. This latches the start time and applies
        /// the current factor at once, so the first frame shows no jump.
        /// </summary>
        void FirstUpdate()
        {
            float delta = 0f;
            // First update should be instantaneous and not use any animated values
            float time = (ignoreTimeScale) ? UnityEngine.Time.unscaledTime : UnityEngine.Time.time;
            Atom_Update(time, delta);
        }

        protected virtual void Update()
        {
            float delta = (ignoreTimeScale) ? UnityEngine.Time.unscaledDeltaTime : UnityEngine.Time.deltaTime;
            float time = (ignoreTimeScale) ? UnityEngine.Time.unscaledTime : UnityEngine.Time.time;
            Atom_Update(time, delta);
        }

        /// <summary>
        /// Removing the listener first means adding the same one twice still invokes it only once.
        /// </summary>
        public void AddOnFinished(UnityAction<UITweenerBase> ua)
        {
            if (this.mOnFinish != null)
            {
                this.mOnFinish.RemoveListener(ua);
                this.mOnFinish.AddListener(ua);
            }
        }

        public void RemoveOnFinished(UnityAction<UITweenerBase> ua)
        {
            if (this.mOnFinish != null)
            {
                this.mOnFinish.RemoveListener(ua);
            }
        }

        public void RemoveAllOnFinished()
        {
            if (this.mOnFinish != null)
            {
                this.mOnFinish.RemoveAllListeners();
            }
        }

        /// <summary>
        /// Clearing this makes the next enable latch a fresh start time, so the delay applies
        /// again.
        /// </summary>
        void OnDisable () { mStarted = false;  }

        

		/// <summary>
		/// 將曲線轉為index來對應OnUpdate
		/// </summary>
		/// <param name="factor"></param>
		public void Sample (float factor, bool isFinished)
		{
			// Calculate the sampling value
			float val = Mathf.Clamp01(factor);

			// val is already in the 0..1 range here. Back and Elastic curves can return values
			// outside it.
			if (method != Method.Linear)
			{
				if (method == Method.EaseIn)
				{
					val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
					if (steeperCurves) val *= val;
				}
				else if (method == Method.EaseOut)
				{
					val = Mathf.Sin(0.5f * Mathf.PI * val);

					if (steeperCurves)
					{
						val = 1f - val;
						val = 1f - val * val;
					}
				}
				else if (method == Method.EaseInOut)
				{
					const float pi2 = Mathf.PI * 2f;
					// A sine-corrected ramp that is slow at both ends. 0.5 maps to 0.5, and 0.25
					// maps to about 0.09.
					val = val - Mathf.Sin(val * pi2) / pi2;

					if (steeperCurves)
					{
						// Remaps to -1..1 around the midpoint, squares the distance from each end,
						// then maps back to 0..1.
						val = val * 2f - 1f;
						float sign = Mathf.Sign(val);
						val = 1f - Abs(val);
						val = 1f - val * val;
						val = sign * val * 0.5f + 0.5f;
					}
				}
				else if (method == Method.BounceIn)
				{
					val = BounceLogic(val);
				}
				else if (method == Method.BounceOut)
				{
					// Mirrors the bounce in time and value, so the bounces happen at the start
					// instead of the end.
					val = 1f - BounceLogic(1f - val);
				}
				else if (method == Method.BackIn)
				{
					val = EaseBackInLogic(val);
				}
				else if (method == Method.BackOut)
				{
					val = EaseBackOutLogic(val);
				}
				else if (method == Method.ElasticIn)
				{
					val = EaseElasticInLogic(val);
				}
				else if (method == Method.ElasticOut)
				{
					val = EaseElasticOutLogic(val);
				}
				else if (method == Method.SineIn)
				{
					val = EaseSineInLogic(val);
				}
				else if (method == Method.SineOut)
				{
					val = EaseSineOutLogic(val);
				}
			}

			OnUpdate((withoutCurve || animationCurve == null) ? val : animationCurve.Evaluate(val) , isFinished);
		}

		float BounceLogic (float val)
		{
			// Four parabolic segments, each ending at a successively smaller bounce height.
			if (val < 0.363636f) // 0.363636 = (1/ 2.75)
			{
				val = 7.5625f * val * val;
			}
			else if (val < 0.727272f) // 0.727272 = (2 / 2.75)
			{
				val = 7.5625f * (val -= 0.545454f) * val + 0.75f; // 0.545454f = (1.5 / 2.75) 
			}
			else if (val < 0.90909f) // 0.90909 = (2.5 / 2.75) 
			{
				val = 7.5625f * (val -= 0.818181f) * val + 0.9375f; // 0.818181 = (2.25 / 2.75) 
			}
			else
			{
				val = 7.5625f * (val -= 0.9545454f) * val + 0.984375f; // 0.9545454 = (2.625 / 2.75) 
			}

			return val;
		}

		float EaseBackInLogic (float val)
		{
			// Dips below 0 early on before rising to 1 at val = 1.
			return (val) * val * (2.70158f * val - 1.70158f);
		}

		float EaseBackOutLogic (float val)
		{
			// Pre-decrementing shifts val to the -1..0 range, so the curve overshoots above 1
			// before settling at 1.
			return (--val) * val * (2.70158f * val + 1.70158f) + 1;
		}

		float EaseElasticInLogic (float val)
		{
			float period = 0.1f;
			float returnValue = 0;

			// Both ends are returned exactly, because the exponential term would not land on 0 or
			// 1.
			if (val == 0 || val == 1)
			{
				returnValue = val;
			}
			else
			{
				float s = period / 4f;
				--val;
				returnValue = -Mathf.Pow(2, 10f * val) * Mathf.Sin((val - s) * (Mathf.PI / 2) / period);
			}

			return returnValue;
		}

		float EaseElasticOutLogic (float val)
		{
			float period = 0.1f;
			float returnValue = 0;

			if (val == 0 || val == 1)
			{
				returnValue = val;
			}
			else
			{
				float s = period / 4f;
				returnValue = Mathf.Pow(2, -10f * val) * Mathf.Sin((val - s) * (Mathf.PI / 2) / period) + 1;
			}

			return returnValue;
		}

		float EaseSineInLogic (float val)
		{
			return -1 * Mathf.Cos((val / 1) * (Mathf.PI / 2)) + 1;
		}

		float EaseSineOutLogic (float val)
		{
			return Mathf.Sin(val / 1 * (Mathf.PI / 2));
		}

		/// <summary>
		/// 啟用Tween
		/// </summary>
		[System.Obsolete("Use PlayForward() instead")]
		public void Play () { Play(true); }

		/// <summary>
		/// 啟用正播放動畫
		/// </summary>
		public void PlayForward () { Play(true); }

		/// <summary>
		/// 啟用逆播放動畫
		/// </summary>
		public void PlayReverse () { Play(false); }

		/// <summary>
		/// 啟用動畫方法
		/// </summary>
		/// <param name="forward">正向true,反向false</param>
		public void Play (bool forward)
		{
			// Reading amountPerDelta first refreshes the rate for the current duration. Only the
			// sign is then set from forward.
			mAmountPerDelta = Abs(amountPerDelta);
			if (!forward) mAmountPerDelta = -mAmountPerDelta;
			enabled = true;
			// Applies the current factor immediately, without waiting for the next Update.
			FirstUpdate();
		}

		/// <summary>
		/// 禁用動畫
		/// </summary>
		public void Stop () { enabled = false; }

		/// <summary>
		/// 重置動畫到頭
		/// </summary>
		/// <param name="forward"></param>
		public void ResetToBeginning (bool forward)
		{
			// Clearing mStarted makes the delay apply again on the next update.
			mStarted = false;
			mFactor = (forward ? 0f : 1f);
			Sample(mFactor, false);
		}


		/// <summary>
		/// 重置Tween到頭
		/// </summary>
		public void ResetToBeginning ()
		{
			mStarted = false;
			// Goes back to whichever end the current direction starts from.
			mFactor = (amountPerDelta < 0f ? 1f : 0f);
			Sample(mFactor, false);
		}

		/// <summary>
		/// Toggles the direction of the tweening animation: either forward or reverse.
		/// </summary>

		public void Toggle ()
		{
			// When the factor is above 0, the current direction is flipped. At 0 the tween always
			// plays forward.
			if (mFactor > 0f)
			{
				mAmountPerDelta = -amountPerDelta;
			}
			else
			{
				mAmountPerDelta = Abs(amountPerDelta);
			}
			enabled = true;
		}

		/// <summary>
		/// Tween動畫建立人
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="go"></param>
		/// <param name="duration">動畫時間</param>
		/// <returns></returns>
		static public T Begin<T> (GameObject go, float duration) where T : UITweenerBase
		{
			T comp;
			comp = go.GetComponent<T>();

			// Components with a nonzero tweenGroup are left alone. Only a group-0 tween of this
			// type is reused, otherwise a new one is added.
			if (comp != null && comp.tweenGroup != 0)
			{
				comp = null;
				T[] tweens = go.GetComponents<T>();
				for (int i = 0, imax = tweens.Length; i < imax; ++i)
				{
					comp = tweens[i];
					if (comp != null && comp.tweenGroup == 0)
					{
						break;
					}
					comp = null;
				}
			}

			if (comp == null)
			{
				comp = go.AddComponent<T>();
			}

			// This fully resets playback, so a reused component restarts forward from 0 as a Once
			// tween with the default curve.
			comp.mStarted = false;
			comp.duration = duration;
			comp.mFactor = 0f;
			comp.mAmountPerDelta = Abs(comp.amountPerDelta);
			comp.style = Style.Once;
			comp.withoutCurve = false;
            comp.animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
            comp.enabled = true;

			// A non-positive duration jumps straight to the end value and leaves the component
			// disabled.
			if (duration <= 0f)
			{
				comp.Sample(1f, true);
				comp.enabled = false;
			}
			return comp;
		}

		static public T Begin<T> (GameObject go, float duration, AnimationCurve animationKey) where T : UITweenerBase
		{
            T comp;
            comp = go.GetComponent<T>();

            if (comp != null && comp.tweenGroup != 0)
            {
                comp = null;
                T[] tweens = go.GetComponents<T>();
                for (int i = 0, imax = tweens.Length; i < imax; ++i)
                {
                    comp = tweens[i];
                    if (comp != null && comp.tweenGroup == 0)
                    {
                        break;
                    }
                    comp = null;
                }
            }

            if (comp == null)
            {
                comp = go.AddComponent<T>();
            }

            comp.mStarted = false;
            comp.duration = duration;
            comp.mFactor = 0f;
            comp.mAmountPerDelta = Abs(comp.amountPerDelta);
            comp.style = Style.Once;
            comp.withoutCurve = false;
            // The curve is stored as given. A null curve makes Sample use the eased value
            // directly.
            comp.animationCurve = animationKey;
            comp.enabled = true;

            if (duration <= 0f)
            {
                comp.Sample(1f, true);
                comp.enabled = false;
            }
            return comp;
		}

        /// <summary>
        /// Set the 'from' value to the current one.
        /// </summary>

        public virtual void SetStartToCurrentValue() { }

        /// <summary>
        /// Set the 'to' value to the current one.
        /// </summary>

        public virtual void SetEndToCurrentValue() { }
        /// <summary>
        /// Play子類別
        /// </summary>
        public void InitState()
        {
            ChildInit();
        }




        protected virtual void ChildInit() { }

        protected abstract void OnUpdate(float factor, bool isFinished);

        /// <summary>
        /// Returns all Tweens matching provided criteria.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="node">Root transform to start iterating down from</param>
        /// <param name="tweenID">The tween ID per the tweenGroup field</param>
        /// <returns>Zero-length array if no matching tweens were found</returns>
        static public T[] GetTweens<T>(Transform node, int tweenID) where T : UITweenerBase
        {
            UITweenerBase[] tweens = GetTweens(node, typeof(T), tweenID);
            return tweens == null ? null : System.Array.ConvertAll(tweens, tween => (T)tween);
        }

        /// <summary>
        /// Returns all Tweens matching provided criteria.
        /// </summary>
        /// <param name="node">Root transform to start iterating down from</param>
        /// <param name="type">Type of Tween component to locate - defaults to UITweenerBase if null</param>
        /// <param name="tweenID">The tween ID per the tweenGroup field</param>
        /// <returns>Zero-length array if no matching tweens were found</returns>
        static public UITweenerBase[] GetTweens(Transform node, System.Type type, int tweenID)
        {
            // A null node returns null rather than an empty array.
            if (node == null) return null;
            if (type == null) type = typeof(UITweenerBase);

            var listTweenersFound = new System.Collections.Generic.List<UITweenerBase>();
            // The pooled list must be released before returning. Every path below reaches the
            // Release call.
            var cachedComponents = ComponentListPool.Get();

            node.GetComponents(type, cachedComponents);
            UITweenerBase iterated = null;
            for (var index = 0; index < cachedComponents.Count; index++)
            {
                iterated = cachedComponents[index] as UITweenerBase;
                if (tweenID == iterated.tweenGroup)
                    listTweenersFound.Add(iterated);
            }

            ComponentListPool.Release(cachedComponents);

            return listTweenersFound.ToArray();
        }

        /// <summary>
        /// Gets all Tweens for the specified targets
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="node">The GameObject to root our search from (**including its children**)</param>
        /// <param name="tweenID">Which Tween group to filter for.</param>
        /// <returns></returns>
        static public T[] GetTweensInChildren<T>(Transform node, int tweenID) where T : UITweenerBase
        {
            if (node == null) return null;
            var listTweenersFound = new System.Collections.Generic.List<T>();
            var listTweenerFilter = new System.Collections.Generic.List<T>();

            // Inactive children are included, and so is node itself.
            node.GetComponentsInChildren<T>(true, listTweenerFilter);
            T iterated = null;
            for (var indexTweener = 0; indexTweener < listTweenerFilter.Count; indexTweener++)
            {
                iterated = listTweenerFilter[indexTweener];
                if (tweenID == iterated.tweenGroup)
                    listTweenersFound.Add(iterated);
            }

            return listTweenersFound.ToArray();
        }


        /// <summary>
        /// Returns the first Tween of specified type found on the node.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="node">Root transform to start iterating down from</param>
        /// <returns>null if no matching tween was found</returns>
        static public T GetTween<T>(Transform node) where T : UITweenerBase
        {
            return GetTween(node, typeof(T)) as T;
        }

        /// <summary>
        /// Returns first Tween matching provided criteria IF found.
        /// </summary>
        /// <param name="node">Root transform to start iterating down from</param>
        /// <param name="type">Type of Tween component to locate - defaults to UITweenerBase if null</param>
        /// <returns>null if no matching tweens were found</returns>
        static public UITweenerBase GetTween(Transform node, System.Type type)
        {
            if (node == null) return null;
            if (type == null) type = typeof(UITweenerBase);

            var cachedComponents = ComponentListPool.Get();

            node.GetComponents(type, cachedComponents);
            UITweenerBase uiTween = null;


            // The first component of the type is returned regardless of tweenGroup or tweenName.
            if (cachedComponents.Count > 0)
            {
                uiTween = cachedComponents[0] as UITweenerBase;
            }

            ComponentListPool.Release(cachedComponents);

            return uiTween;
        }


        /// <summary>
        /// Returns the first Tween of specified type and ID found on the node.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="node">Root transform to start iterating down from</param>
        /// <returns>null if no matching tween was found</returns>
        static public T GetTween<T>(Transform node, int tweenID) where T : UITweenerBase
        {
            return GetTween(node, typeof(T), tweenID) as T;
        }

        /// <summary>
        /// Returns the first Tween matching provided criteria IF found.
        /// </summary>
        /// <param name="node">Root transform to start iterating down from</param>
        /// <param name="type">Type of Tween component to locate - defaults to UITweenerBase if null</param>
        /// <param name="tweenID">Index of the tweenGroup property to find</param>
        /// <returns>null if no matching tweens were found</returns>
        static public UITweenerBase GetTween(Transform node, System.Type type, int tweenID)
        {
            if (node == null) return null;
            if (type == null) type = typeof(UITweenerBase);

            var cachedComponents = ComponentListPool.Get();
            node.GetComponents(type, cachedComponents);
            UITweenerBase uiTween = null;


            for (var index = 0; index < cachedComponents.Count; index++)
            {
                uiTween = cachedComponents[index] as UITweenerBase;
                if (tweenID == uiTween.tweenGroup)
                    break;
                uiTween = null;
            }

            ComponentListPool.Release(cachedComponents);

            return uiTween;
        }

        /// <summary>
        /// Returns the first Tween of specified type and name found on the node.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="node">Root transform to start iterating down from</param>
        /// <returns>null if no matching tween was found</returns>
        static public T GetTween<T>(Transform node, string tweenName) where T : UITweenerBase
        {
            return GetTween(node, typeof(T), tweenName) as T;
        }

        /// <summary>
        /// Returns the first Tween matching provided criteria IF found.
        /// </summary>
        /// <param name="node">Root transform to start iterating down from</param>
        /// <param name="type">Type of Tween component to locate - defaults to UITweenerBase if null</param>
        /// <param name="tweenName">Value of the tweenName property to find</param>
        /// <returns>null if no matching tweens were found</returns>
        static public UITweenerBase GetTween(Transform node, System.Type type, string tweenName)
        {
            if (node == null) return null;
            if (type == null) type = typeof(UITweenerBase);

            var cachedComponents = ComponentListPool.Get();
            node.GetComponents(type, cachedComponents);
            UITweenerBase uiTween = null;


            for (var index = 0; index < cachedComponents.Count; index++)
            {
                uiTween = cachedComponents[index] as UITweenerBase;
                if (tweenName == uiTween.tweenName)
                    break;
                uiTween = null;
            }

            ComponentListPool.Release(cachedComponents);

            return uiTween;
        }

        [System.Serializable]
        public class PlayTweenFinishEvent : UnityEvent<UITweenerBase> { }


        /// <summary>
        /// Animation method.
        /// </summary>
        public enum Method
        {
            Linear,
            EaseIn,
            EaseOut,
            EaseInOut,
            BounceIn,
            BounceOut,
            BackIn,
            BackOut,
            ElasticIn,
            ElasticOut,
            SineIn,
            SineOut,
        }

        /// <summary>
        /// Animation style.
        /// </summary>
        public enum Style
        {
            Once,
            Loop,
            PingPong,
            /// <summary>
            /// The same reflection as PingPong, but bouncing only in the first 2 seconds of every
            /// 5.
            /// </summary>
            DelyPingPong,
        }
    }
}
