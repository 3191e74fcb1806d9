// Part of the Unity stand-in: MonoBehaviour.Invoke/InvokeRepeating calls, run by the frame loop on scaled time.
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Invoker
    {
        sealed class Entry { public MonoBehaviour owner; public string method; public float due, repeat; }
        static readonly List<Entry> s_Entries = new List<Entry>();

        internal static void Add(MonoBehaviour owner, string method, float time, float repeat) =>
            s_Entries.Add(new Entry { owner = owner, method = method, due = Time.time + time, repeat = repeat });

        internal static void Cancel(MonoBehaviour owner, string method) =>
            s_Entries.RemoveAll(e => ReferenceEquals(e.owner, owner) && (method == null || e.method == method));

        internal static void Clear() { s_Entries.Clear(); }

        internal static void Run()
        {
            foreach (var e in s_Entries.ToArray())
            {
                if (!Object.Alive(e.owner)) { s_Entries.Remove(e); continue; }
                if (Time.time < e.due || !e.owner.gameObject.activeInHierarchy) continue;
                if (e.repeat > 0f) e.due += e.repeat; else s_Entries.Remove(e);
                Lifecycle.Call(e.owner, Lifecycle.Find(e.owner.GetType(), e.method));
            }
        }
    }
}
