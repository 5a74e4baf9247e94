// Stand-in for UnityEngine.MonoBehaviour: message methods found by name (private ones too) and called as Unity does, and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<(Type, string, Type), MethodInfo> Messages = new Dictionary<(Type, string, Type), MethodInfo>();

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

        // A message method by name and parameter types, private ones too, declared on the script's class or a base class.
        internal static MethodInfo FindMessage(Type type, string name, params Type[] parameters)
        {
            var key = (type, name, parameters.Length == 0 ? null : parameters[0]);
            if (!Messages.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameters, null);
                }
                Messages[key] = method;
            }
            return method;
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
            SendOnDisable();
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
            else
            {
                SendOnDisable();
            }
        }

        private void SendOnDisable()
        {
            if (_onEnableSent)
            {
                _onEnableSent = false;
                Send("OnDisable");
            }
        }
    }
}
