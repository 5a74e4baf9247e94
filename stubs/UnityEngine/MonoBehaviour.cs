// Stand-in for UnityEngine.MonoBehaviour: message methods found by name (private ones too) and called as Unity does, and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<(Type, string), MethodInfo> Messages = new Dictionary<(Type, string), MethodInfo>();

        internal bool _awoken;
        internal bool _started;
        private bool _onEnableSent;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            PlayerLoop.AddCoroutine(coroutine);
            coroutine.Step();
            return coroutine;
        }

        internal static MethodInfo FindMessage(Type type, string name)
        {
            var key = (type, name);
            if (!Messages.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                Messages[key] = method;
            }
            return method;
        }

        internal bool HasMessage(string name)
        {
            return FindMessage(GetType(), name) != null;
        }

        internal void Send(string name)
        {
            var method = FindMessage(GetType(), name);
            if (method != null)
            {
                PlayerLoop.Call(this, method, null);
            }
        }

        // The object became active in the hierarchy (or the script was added to an active one).
        internal void Activated()
        {
            if (!_awoken)
            {
                _awoken = true;
                PlayerLoop.AddBehaviour(this);
                Send("Awake");
            }
            if (enabled && !_onEnableSent && gameObject.activeInHierarchy && !_destroyed)
            {
                _onEnableSent = true;
                Send("OnEnable");
            }
        }

        internal void Deactivated()
        {
            PlayerLoop.StopCoroutines(this);
            if (_onEnableSent)
            {
                _onEnableSent = false;
                Send("OnDisable");
            }
        }

        internal void EnabledChanged()
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            if (enabled)
            {
                Activated();
            }
            else if (_onEnableSent)
            {
                _onEnableSent = false;
                Send("OnDisable");
            }
        }
    }
}
