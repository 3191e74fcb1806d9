// Part of the Unity stand-in: Object.Instantiate. A GameObject is cloned with its children and components;
// the components' serialized fields are copied (the engine's own fields all, the game's public and [SerializeField] ones,
// as Unity serializes them), and references to objects inside the original point at the clone's objects.
#pragma warning disable SYSLIB0050
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static Object Clone(Object original, (Vector3 pos, Quaternion rot)? pose)
        {
            if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                var o = original.CloneAsset();
                o.name = original.name + "(Clone)";
                return o;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component src, Component dst)>();
            var clone = CloneTree(src, map, pairs);
            clone.name = src.name + "(Clone)";
            foreach (var (s, d) in pairs) CopyFields(s, d, map, 0);

            var t = clone.m_Transform;
            if (pose.HasValue) { t.position = pose.Value.pos; t.rotation = pose.Value.rot; }
            else if (src.m_Transform.m_Parent != null) { t.position = src.m_Transform.position; t.rotation = src.m_Transform.rotation; }
            foreach (var (_, d) in pairs) EngineLoop.Track(d);
            clone.m_ActiveSelf = src.m_ActiveSelf;
            Lifecycle.Activate(clone);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.name, src.m_Placeholder, false, src.m_Transform is RectTransform);
            go.m_ActiveSelf = false;
            go.tag = src.tag;
            go.layer = src.layer;
            map[src] = go;
            map[src.m_Transform] = go.m_Transform;
            pairs.Add((src.m_Transform, go.m_Transform));
            foreach (var c in src.m_Components)
            {
                if (c is Transform || !Object.Alive(c)) continue;
                var d = (Component)Activator.CreateInstance(c.GetType(), true);
                d.m_GameObject = go;
                if (c is Behaviour b) ((Behaviour)d).m_Enabled = b.m_Enabled;
                go.m_Components.Add(d);
                map[c] = d;
                pairs.Add((c, d));
            }
            foreach (var child in src.m_Transform.m_Children)
            {
                var cg = CloneTree(child.m_GameObject, map, pairs);
                cg.m_Transform.SetParent(go.m_Transform, false);
                cg.m_ActiveSelf = child.m_GameObject.m_ActiveSelf;
            }
            return go;
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            for (var t = src.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (var f in t.GetFields(Flags))
                {
                    if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly || f.IsLiteral) continue;
                    if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    if (TryCopy(f.GetValue(src), f.FieldType, map, depth, out var v)) f.SetValue(dst, v);
                }
            }
        }

        static bool Copyable(Type t) =>
            t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) ||
            (t.IsArray && t.GetArrayRank() == 1 && Copyable(t.GetElementType())) ||
            (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Copyable(t.GetGenericArguments()[0])) ||
            (t.IsClass && (t.Attributes & TypeAttributes.Serializable) != 0 && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly);

        static bool TryCopy(object value, Type declared, Dictionary<object, object> map, int depth, out object result)
        {
            result = value;
            if (!Copyable(declared) || depth > 8) return false;
            // A null field of a plain serializable class stays null in the clone, whereas Unity's
            // serializer fills such a field with a new default instance.
            if (value == null || value is string || declared.IsValueType) return true;
            if (value is Object o) { if (map.TryGetValue(o, out var m)) result = m; return true; }
            if (value is Array arr)
            {
                var elem = declared.GetElementType();
                var copy = Array.CreateInstance(elem, arr.Length);
                for (int i = 0; i < arr.Length; i++) { TryCopy(arr.GetValue(i), elem, map, depth + 1, out var e); copy.SetValue(e, i); }
                result = copy;
                return true;
            }
            if (value is IList list && declared.IsGenericType)
            {
                var elem = declared.GetGenericArguments()[0];
                var copy = (IList)Activator.CreateInstance(declared);
                foreach (var item in list) { TryCopy(item, elem, map, depth + 1, out var e); copy.Add(e); }
                result = copy;
                return true;
            }
            // The copy is built from the value's runtime type, so a derived class keeps its own
            // fields; Unity serializes these fields by their declared type and drops the rest.
            var type = value.GetType();
            if (!Copyable(type)) return false;
            var inst = type.GetConstructor(Flags, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
            CopyFields(value, inst, map, depth + 1);
            result = inst;
            return true;
        }
    }
}
