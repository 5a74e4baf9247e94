// Stand-in for UnityEngine.Events.UnityEvent<T0>: add, remove and invoke listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            _listeners.Add(call);
        }

        // Removes every listener equal to call (same method on the same target).
        public void RemoveListener(UnityAction<T0> call)
        {
            _listeners.RemoveAll(d => d.Equals(call));
        }

        // Calls a copy of the list, so a listener may add or remove listeners.
        public void Invoke(T0 arg0)
        {
            foreach (Delegate d in new List<Delegate>(_listeners))
            {
                ((UnityAction<T0>)d)(arg0);
            }
        }
    }
}
