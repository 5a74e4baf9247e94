// Stand-in for the engine's player loop: runs the frames (fixed steps, Start, Update, coroutines, LateUpdate, deferred Destroy).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>
        /// Every frame here lasts a fixed 1/60 s, whatever real time passes, where Unity measures
        /// the real time between frames; the game's deltaTime is this times timeScale.
        /// </summary>
        public const float FrameTime = 1f / 60f;
        public const float FixedTime = 0.02f;

        private static readonly List<GameObject> Roots = new List<GameObject>();
        private static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        private static readonly List<Object> DestroyQueue = new List<Object>();
        private static float _fixedAccumulator;

        // Exceptions thrown by the game's messages; Unity logs them and goes on.
        public static readonly List<Exception> Errors = new List<Exception>();

        // The physics step, run at the fixed time step.
        public static event Action<float> FixedStep;

        // Called when a placeholder object gets a component (the physics gives trigger scripts their box).
        internal static Action<Component> PlaceholderComponentAdded;

        static PlayerLoop()
        {
            // The physics hooks its step and the placeholder trigger boxes in before any object exists.
            PhysicsWorld.Init();
        }

        public static IReadOnlyList<GameObject> RootObjects => Roots;

        public static void PressKey(KeyCode key)
        {
            Input.Press(key);
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++)
            {
                Step();
            }
        }

        public static void Step()
        {
            Input.BeginFrame();
            Time.frameCount++;
            Time.unscaledDeltaTime = FrameTime;
            Time.unscaledTime += FrameTime;
            float delta = FrameTime * Time.timeScale;
            _fixedAccumulator += delta;
            // Unlike Unity, which caps one frame's fixed steps through Time.maximumDeltaTime, this
            // runs as many steps as the accumulated time holds; at timeScale 1 that is 0 or 1 per
            // frame, since 1/60 s is under 0.02 s.
            while (_fixedAccumulator >= FixedTime)
            {
                _fixedAccumulator -= FixedTime;
                Time.deltaTime = FixedTime;
                Each("FixedUpdate", false);
                FixedStep?.Invoke(FixedTime);
            }
            Time.deltaTime = delta;
            Time.time += delta;
            Each("Start", true);
            Each("Update", false);
            foreach (var coroutine in Coroutines.ToArray())
            {
                coroutine.Step();
            }
            Coroutines.RemoveAll(c => c._done);
            Each("LateUpdate", false);
            FlushDestroyed();
        }

        private static void Each(string message, bool start)
        {
            foreach (var mb in Behaviours.ToArray())
            {
                if (mb._destroyed || !mb.isActiveAndEnabled || mb._started != !start)
                {
                    continue;
                }
                if (start)
                {
                    mb._started = true;
                }
                var method = MonoBehaviour.FindMessage(mb.GetType(), message);
                if (method != null)
                {
                    Call(mb, method, null);
                }
            }
        }

        public static void Call(object target, MethodInfo method, object[] args)
        {
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        public static void Report(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine("Exception: " + e);
        }

        internal static void AddRoot(GameObject go)
        {
            if (!go._isAsset && !Roots.Contains(go))
            {
                Roots.Add(go);
            }
        }

        internal static void RemoveRoot(GameObject go)
        {
            Roots.Remove(go);
        }

        internal static void AddBehaviour(MonoBehaviour mb)
        {
            Behaviours.Add(mb);
        }

        internal static void AddCoroutine(Coroutine coroutine)
        {
            Coroutines.Add(coroutine);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var coroutine in Coroutines)
            {
                if (coroutine._owner == owner)
                {
                    coroutine._done = true;
                }
            }
        }

        internal static void QueueDestroy(Object obj)
        {
            DestroyQueue.Add(obj);
        }

        // A Destroy called from OnDisable during the flush is taken in the same flush.
        private static void FlushDestroyed()
        {
            while (DestroyQueue.Count > 0)
            {
                var batch = DestroyQueue.ToArray();
                DestroyQueue.Clear();
                foreach (var obj in batch)
                {
                    if (obj._destroyed)
                    {
                        continue;
                    }
                    if (obj is GameObject go)
                    {
                        if (go.activeInHierarchy)
                        {
                            go.PropagateActivation(false);
                        }
                        // Unlinked without SetParent, which would wake an object that was under an inactive parent.
                        go.transform.Detach();
                        MarkDestroyed(go);
                    }
                    else if (obj is Component component)
                    {
                        if (component is MonoBehaviour mb)
                        {
                            mb.Deactivated();
                            SendOnDestroy(mb);
                        }
                        component.gameObject._components.Remove(component);
                        component._destroyed = true;
                    }
                    else
                    {
                        obj._destroyed = true;
                    }
                }
            }
            Behaviours.RemoveAll(mb => mb._destroyed);
        }

        // As in Unity, only a script that was awoken hears OnDestroy.
        private static void SendOnDestroy(MonoBehaviour mb)
        {
            if (mb._awoken)
            {
                mb.Send("OnDestroy");
            }
        }

        private static void MarkDestroyed(GameObject go)
        {
            go._destroyed = true;
            foreach (var component in go._components)
            {
                if (component is MonoBehaviour mb)
                {
                    SendOnDestroy(mb);
                }
                component._destroyed = true;
            }
            foreach (var child in go.transform._children)
            {
                MarkDestroyed(child.gameObject);
            }
        }
    }
}
