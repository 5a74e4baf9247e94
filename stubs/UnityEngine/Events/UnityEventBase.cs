// Stand-in for UnityEngine.Events.UnityEventBase: the listener list of a UnityEvent.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        // Listeners added at run time, in the order added.
        [NonSerialized]
        internal List<Delegate> _listeners = new List<Delegate>();

        public void RemoveAllListeners()
        {
            _listeners.Clear();
        }
    }
}
