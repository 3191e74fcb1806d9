// Stands in for Unity's UnityEngine.Resources: nothing is built into the player, so every load gives
// the same blank placeholder per path and type (a GameObject for an untyped load).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> s_Loaded = new Dictionary<(string, Type), Object>();

        static Resources() { EngineLoop.Resetting += () => s_Loaded.Clear(); }

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (!s_Loaded.TryGetValue((path, systemTypeInstance), out var o) || !Object.Alive(o))
            {
                string name = path.Substring(path.LastIndexOf('/') + 1);
                s_Loaded[(path, systemTypeInstance)] = o = Object.CreatePlaceholder(systemTypeInstance, name);
            }
            return o;
        }
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { m_Done = true };
    }
}
