// Part of the Unity stand-in: calls the message methods (Awake, OnEnable, Start, Update, OnDisable, OnDestroy…)
// of components the way Unity does, found by name through reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        internal sealed class Messages
        {
            public MethodInfo Awake, OnEnable, OnDisable, Start, Update, LateUpdate, OnDestroy;
        }

        static readonly Dictionary<Type, Messages> s_Cache = new Dictionary<Type, Messages>();
        const BindingFlags Flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static Messages Of(Type type)
        {
            if (!s_Cache.TryGetValue(type, out var m))
                s_Cache[type] = m = new Messages
                {
                    Awake = Find(type, "Awake"), OnEnable = Find(type, "OnEnable"), OnDisable = Find(type, "OnDisable"),
                    Start = Find(type, "Start"), Update = Find(type, "Update"), LateUpdate = Find(type, "LateUpdate"),
                    OnDestroy = Find(type, "OnDestroy"),
                };
            return m;
        }

        internal static MethodInfo Find(Type type, string name, params Type[] parameters)
        {
            for (var t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                var m = t.GetMethod(name, Flags, null, parameters, null);
                if (m != null) return m;
            }
            return null;
        }

        internal static object Call(Component c, MethodInfo m, params object[] args)
        {
            if (m == null) return null;
            try { return m.Invoke(c, args.Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, c); }
            return null;
        }

        internal static void Added(Component c)
        {
            EngineLoop.Track(c);
            if (c.m_GameObject.activeInHierarchy) Wake(c);
        }

        static void Wake(Component c)
        {
            if (!(c is Behaviour b) || !Object.Alive(b)) return;
            var m = Of(b.GetType());
            if (!b.m_Awoken) { b.m_Awoken = true; Call(b, m.Awake); }
            if (b.m_Enabled && !b.m_OnEnableCalled && Object.Alive(b) && b.m_GameObject.activeInHierarchy)
            {
                b.m_OnEnableCalled = true;
                Call(b, m.OnEnable);
            }
        }

        internal static void Sleep(Component c)
        {
            if (!(c is Behaviour b)) return;
            if (b is MonoBehaviour mb) Coroutine.StopWhere(r => ReferenceEquals(r.m_Owner, mb));
            if (!b.m_OnEnableCalled) return;
            b.m_OnEnableCalled = false;
            Call(b, Of(b.GetType()).OnDisable);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!Object.Alive(b) || b.m_GameObject == null || !b.m_GameObject.activeInHierarchy) return;
            if (b.m_Enabled) Wake(b);
            else if (b.m_OnEnableCalled) { b.m_OnEnableCalled = false; Call(b, Of(b.GetType()).OnDisable); }
        }

        // The objects whose activity follows go's: go itself and the children that are active themselves.
        internal static List<GameObject> Following(GameObject go)
        {
            var list = new List<GameObject>();
            void Walk(GameObject g) { list.Add(g); foreach (var c in g.m_Transform.m_Children.ToArray()) if (c.m_GameObject.m_ActiveSelf) Walk(c.m_GameObject); }
            Walk(go);
            return list;
        }

        internal static void ActivityChanged(GameObject go, bool before)
        {
            bool after = go.activeInHierarchy;
            if (before == after) return;
            foreach (var g in Following(go))
                foreach (var c in g.m_Components.ToArray())
                {
                    if (go.activeInHierarchy != after) return;
                    if (after) Wake(c); else Sleep(c);
                }
        }

        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var g in Following(go))
                foreach (var c in g.m_Components.ToArray()) Wake(c);
        }

        internal static void RunStart(Behaviour b)
        {
            b.m_Started = true;
            var r = Call(b, Of(b.GetType()).Start);
            if (r is IEnumerator e && b is MonoBehaviour mb && Object.Alive(mb) && mb.gameObject.activeInHierarchy) Coroutine.Start(mb, e);
        }

        // Destroys at once, with OnDisable and OnDestroy as Unity runs them.
        internal static void Destroy(Object obj)
        {
            // Everything here happens at once, whereas Unity's Object.Destroy waits until after
            // the current Update loop.
            if (!Object.Alive(obj)) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                    foreach (var g in Following(go)) foreach (var c in g.m_Components.ToArray()) Sleep(c);
                var all = new List<GameObject>();
                void Walk(GameObject g) { all.Add(g); foreach (var c in g.m_Transform.m_Children.ToArray()) Walk(c.m_GameObject); }
                Walk(go);
                foreach (var g in all)
                    foreach (var c in g.m_Components.ToArray())
                        if (c is Behaviour b && b.m_Awoken && !b.m_Destroyed) DestroyComponentCallbacks(b);
                foreach (var g in all)
                {
                    foreach (var c in g.m_Components) c.m_Destroyed = true;
                    g.m_Destroyed = true;
                    EngineLoop.Unregister(g);
                }
                var parent = go.m_Transform.m_Parent;
                if (parent != null) parent.m_Children.Remove(go.m_Transform);
            }
            else if (obj is Component comp)
            {
                // A Transform is left alone without a message here; Unity also refuses but logs an
                // error.
                if (comp is Transform) return;
                if (comp is Behaviour b)
                {
                    Sleep(b);
                    if (b.m_Awoken) DestroyComponentCallbacks(b);
                }
                comp.m_GameObject?.m_Components.Remove(comp);
                comp.m_Destroyed = true;
            }
            else obj.m_Destroyed = true;
        }

        static void DestroyComponentCallbacks(Behaviour b)
        {
            if (b is MonoBehaviour mb) { Coroutine.StopWhere(r => ReferenceEquals(r.m_Owner, mb)); Invoker.Cancel(mb); }
            b.m_Awoken = false;
            Call(b, Of(b.GetType()).OnDestroy);
        }
    }
}
