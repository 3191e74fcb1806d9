// Part of the Unity stand-in: MonoBehaviour.Invoke calls, run by the frame loop on scaled time.
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Invoker
    {
        sealed class Entry { public MonoBehaviour owner; public string method; public float due; }
        static readonly List<Entry> s_Entries = new List<Entry>();

        internal static void Add(MonoBehaviour owner, string method, float time) =>
            s_Entries.Add(new Entry { owner = owner, method = method, due = Time.time + time });

        internal static void Cancel(MonoBehaviour owner) => s_Entries.RemoveAll(e => ReferenceEquals(e.owner, owner));

        internal static void Clear() { s_Entries.Clear(); }

        internal static void Run()
        {
            foreach (var e in s_Entries.ToArray())
            {
                if (!Object.Alive(e.owner)) { s_Entries.Remove(e); continue; }
                if (Time.time < e.due || !e.owner.gameObject.activeInHierarchy) continue;
                s_Entries.Remove(e);
                // A method name with no parameterless method of that name is dropped silently
                // here, where Unity logs that the Invoke couldn't be called.
                Lifecycle.Call(e.owner, Lifecycle.Find(e.owner.GetType(), e.method));
            }
        }
    }
}
