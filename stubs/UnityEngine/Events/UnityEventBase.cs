// Stands in for Unity's UnityEngine.Events.UnityEventBase: the runtime listener list of a UnityEvent.
// Not serializable, so Instantiate gives a clone's widget a fresh event, as Unity drops runtime listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> m_Listeners = new List<Delegate>();

        internal void Add(Delegate d) { if (d != null) m_Listeners.Add(d); }
        internal void Remove(Delegate d) { int i = m_Listeners.LastIndexOf(d); if (i >= 0) m_Listeners.RemoveAt(i); }
        public void RemoveAllListeners() => m_Listeners.Clear();
        // A listener added or removed while the event runs takes effect from the next Invoke.
        internal Delegate[] Snapshot() => m_Listeners.ToArray();
    }
}
