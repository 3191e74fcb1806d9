// Stands in for Unity's UnityEngine.GameObject: components, activity, tags, Find.
// A blank placeholder (a prefab loaded from a bundle or Resources, and its clones) grows what is looked up on it:
// GetComponent adds the missing component; GetComponentInChildren adds a missing engine component (Text, Animator…:
// the art a real prefab would hold) but not a game script, which the game adds itself where it wants one; a game script
// added to a placeholder finds its inspector fields wired to placeholder children named after them (a list field to one
// such child, or as many as a prefab entry gives).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> m_Components = new List<Component>();
        [NonSerialized] internal Transform m_Transform;
        [NonSerialized] internal bool m_ActiveSelf = true;
        [NonSerialized] internal bool m_KeepOnLoad;
        [NonSerialized] internal bool m_Placeholder;
        [NonSerialized] internal bool m_Asset;
        [NonSerialized] string m_Tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false, false, false) { }
        public GameObject(string name, params Type[] components) : this(name, false, false, components.Contains(typeof(RectTransform)))
        {
            foreach (var t in components) if (t != typeof(Transform) && t != typeof(RectTransform)) AddComponent(t);
        }

        internal GameObject(string name, bool placeholder, bool asset, bool rect)
        {
            this.name = name;
            m_Placeholder = placeholder;
            m_Asset = asset;
            m_Transform = rect ? new RectTransform() : new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            EngineLoop.Register(this);
        }

        internal static GameObject CreateAsset(string name) => new GameObject(name, true, true, true);

        public GameObject gameObject => this;
        public Transform transform => m_Transform;
        /// <summary>
        /// Any int is kept here; Unity accepts only layers 0 to 31 and logs an error for any other
        /// value.
        /// </summary>
        public int layer { get; set; }
        public string tag { get => m_Tag; set => m_Tag = value ?? "Untagged"; }
        /// <summary>
        /// Any string is compared here; Unity logs an error when the tag is not defined in the
        /// project's tag list.
        /// </summary>
        public bool CompareTag(string t) => m_Tag == t;
        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy => !m_Destroyed && !InAsset && ActiveChain;
        internal bool ActiveChain => m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.m_GameObject.ActiveChain);
        internal bool InAsset => m_Transform.root.m_GameObject.m_Asset;
        internal bool Placeholder => m_Placeholder;

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool before = activeInHierarchy;
            m_ActiveSelf = value;
            Lifecycle.ActivityChanged(this, before);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return m_Transform;
            if (type == typeof(RectTransform)) return m_Transform as RectTransform ?? m_Transform.BecomeRect();
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (t != null && !t.IsAbstract && GetComponentNoGrow(t) == null) AddComponent(t);
            if (m_Placeholder) FillFields(c);
            Lifecycle.Added(c);
            return c;
        }

        // A game script added to a placeholder gets its empty inspector fields (public or [SerializeField], of type
        // GameObject or a concrete Component, or an array or List of them that the code leaves null) wired to placeholder
        // children named after the fields.
        static int s_FillDepth;
        void FillFields(Component c)
        {
            // Wiring can nest: a list field's placeholder child grows its component through
            // AddComponent, which fills that component's fields in turn, so filling stops past
            // eight levels deep. Unity instead loads these fields from the serialized prefab.
            if (s_FillDepth > 8) return;
            s_FillDepth++;
            try
            {
                for (var t = c.GetType(); t != null && t.Assembly != typeof(GameObject).Assembly; t = t.BaseType)
                    foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.GetValue(c) != null) continue;
                        if (IsObjectList(f.FieldType)) f.SetValue(c, ObjectList(f, 1));
                        else if (f.FieldType == typeof(GameObject)) f.SetValue(c, m_Transform.Find(f.Name).gameObject);
                        else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract) f.SetValue(c, m_Transform.Find(f.Name).gameObject.GetComponent(f.FieldType));
                    }
            }
            finally { s_FillDepth--; }
        }

        static bool IsObject(Type t) => t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
        internal static bool IsObjectList(Type t) =>
            t.IsArray ? IsObject(t.GetElementType()) : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && IsObject(t.GetGenericArguments()[0]);

        // A list field's value: count placeholder children named after the field (those already there first), or
        // their component of the list's type.
        internal System.Collections.IList ObjectList(System.Reflection.FieldInfo f, int count)
        {
            var elem = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType.GetGenericArguments()[0];
            var children = m_Transform.m_Children.Where(t => t.m_GameObject.name == f.Name).Select(t => t.m_GameObject).ToList();
            while (children.Count < count)
            {
                var go = new GameObject(f.Name, true, false, true);
                go.m_Transform.SetParent(m_Transform, false);
                children.Add(go);
            }
            var items = children.Take(count).Select(g => elem == typeof(GameObject) ? (object)g : g.GetComponent(elem)).ToArray();
            var list = f.FieldType.IsArray ? Array.CreateInstance(elem, count) : (System.Collections.IList)Activator.CreateInstance(f.FieldType);
            for (int i = 0; i < count; i++) { if (list is Array a) a.SetValue(items[i], i); else list.Add(items[i]); }
            return list;
        }

        internal Component GetComponentNoGrow(Type type)
        {
            foreach (var c in m_Components) if (type.IsInstanceOfType(c) && Alive(c)) return c;
            return null;
        }
        Component Grow(Type type) => m_Placeholder && !type.IsAbstract && !type.IsInterface && typeof(Component).IsAssignableFrom(type) ? AddComponent(type) : null;

        public Component GetComponent(Type type) => GetComponentNoGrow(type) ?? Grow(type);
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public T[] GetComponents<T>() => m_Components.Where(c => c is T && Alive(c)).Cast<T>().ToArray();
        public Component[] GetComponents(Type type) => m_Components.Where(c => type.IsInstanceOfType(c) && Alive(c)).ToArray();

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component GetComponentInChildren(Type type) => GetComponentInChildren(type, false);
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (var go in SelfAndDescendants(includeInactive))
            {
                var c = go.GetComponentNoGrow(type);
                if (c != null) return c;
            }
            return type.Assembly == typeof(GameObject).Assembly ? Grow(type) : null;
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) =>
            SelfAndDescendants(includeInactive).SelectMany(g => g.GetComponents<T>()).ToArray();
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { result.Clear(); result.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public void GetComponentsInChildren<T>(List<T> result) => GetComponentsInChildren(false, result);

        public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));
        public Component GetComponentInParent(Type type)
        {
            for (var t = m_Transform; t != null; t = t.m_Parent)
            {
                if (!t.m_GameObject.activeInHierarchy && !InAsset) continue;
                var c = t.m_GameObject.GetComponentNoGrow(type);
                if (c != null) return c;
            }
            return null;
        }

        internal IEnumerable<GameObject> SelfAndDescendants(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy && !InAsset) yield break;
            yield return this;
            foreach (var child in m_Transform.m_Children.ToArray())
                foreach (var g in child.m_GameObject.SelfAndDescendants(includeInactive)) yield return g;
        }

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.Contains("/"))
            {
                bool rooted = name.StartsWith("/");
                var parts = name.Trim('/').Split('/');
                string rest = string.Join("/", parts.Skip(1));
                foreach (var go in EngineLoop.SceneObjects())
                {
                    if (go.name != parts[0] || !go.activeInHierarchy || (rooted && go.m_Transform.m_Parent != null)) continue;
                    var t = parts.Length == 1 ? go.m_Transform : go.m_Transform.FindNoGrow(rest);
                    if (t != null && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
                }
                return null;
            }
            return EngineLoop.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        /// <summary>
        /// A tag that no live active object carries gives null here; Unity throws for a tag not
        /// defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            EngineLoop.SceneObjects().FirstOrDefault(g => g.m_Tag == tag && g.activeInHierarchy);
        /// <summary>
        /// This gives an empty array here, where Unity throws for a tag not defined in the project.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            EngineLoop.SceneObjects().Where(g => g.m_Tag == tag && g.activeInHierarchy).ToArray();
    }
}
