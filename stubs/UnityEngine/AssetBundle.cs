// Stands in for Unity's UnityEngine.AssetBundle: a bundle's bytes are a zip archive. Its assets are the entries, named
// assets/<bundle>/<entry> in lower case; a TextAsset gives an entry's bytes, any other type a blank placeholder named after
// the entry's file (its case kept, as an asset keeps its name). A prefab entry's text, when it has any, gives the inspector
// values a real prefab holds, a line each: "Component.field: value" adds that game script (by its type name) to the
// placeholder with the field set (an enum by its name); its clones keep it.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        static readonly string[] s_TextExtensions = { ".txt", ".bytes", ".json", ".xml", ".csv", ".tmx", ".tsx", ".html", ".htm", ".yaml", ".fnt" };
        readonly Dictionary<string, byte[]> m_Entries = new Dictionary<string, byte[]>();
        readonly Dictionary<string, string> m_Names = new Dictionary<string, string>();
        readonly Dictionary<(string, Type), Object> m_Loaded = new Dictionary<(string, Type), Object>();
        readonly string m_Prefix;

        AssetBundle(string bundleName)
        {
            name = bundleName;
            m_Prefix = "assets/" + bundleName.ToLowerInvariant() + "/";
        }

        internal static AssetBundle FromBytes(byte[] bytes, string bundleName)
        {
            if (bytes == null) return null;
            var bundle = new AssetBundle(string.IsNullOrEmpty(bundleName) ? "bundle" : bundleName);
            try
            {
                using var zip = new ZipArchive(new MemoryStream(bytes), ZipArchiveMode.Read);
                foreach (var e in zip.Entries)
                {
                    if (e.FullName.EndsWith("/")) continue;
                    using var s = e.Open();
                    var ms = new MemoryStream();
                    s.CopyTo(ms);
                    bundle.m_Entries[e.FullName.Replace('\\', '/').ToLowerInvariant()] = ms.ToArray();
                    bundle.m_Names[e.FullName.Replace('\\', '/').ToLowerInvariant()] = Path.GetFileNameWithoutExtension(e.Name);
                }
            }
            catch (Exception)
            {
                Debug.LogError("Failed to read data for the AssetBundle '" + bundleName + "'.");
                return null;
            }
            return bundle;
        }

        // "…/ui_0123abcd?x=1" or "…/shared.bundle" names the bundle ui / shared.
        internal static string NameFromUrl(string url, bool hasHashSuffix)
        {
            string n = url.Split('?')[0].TrimEnd('/');
            n = n.Substring(n.LastIndexOfAny(new[] { '/', '\\' }) + 1);
            if (hasHashSuffix && n.LastIndexOf('_') > 0) n = n.Substring(0, n.LastIndexOf('_'));
            int dot = n.IndexOf('.');
            return dot > 0 ? n.Substring(0, dot) : n;
        }

        public static AssetBundle LoadFromMemory(byte[] binary) => FromBytes(binary, "bundle");
        public static AssetBundle LoadFromMemory(byte[] binary, uint crc) => LoadFromMemory(binary);
        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            return FromBytes(File.ReadAllBytes(path), NameFromUrl(path, false));
        }

        public string[] GetAllAssetNames() => m_Entries.Keys.Select(k => m_Prefix + k).ToArray();

        string Entry(string assetName)
        {
            string n = (assetName ?? "").Replace('\\', '/').ToLowerInvariant();
            if (n.StartsWith(m_Prefix)) n = n.Substring(m_Prefix.Length);
            if (m_Entries.ContainsKey(n)) return n;
            foreach (var k in m_Entries.Keys)
            {
                string file = k.Substring(k.LastIndexOf('/') + 1);
                if (file == n || Path.ChangeExtension(k, null) == n || Path.GetFileNameWithoutExtension(file) == n) return k;
            }
            return null;
        }

        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;
        public Object LoadAsset(string name, Type type)
        {
            if (m_Destroyed) return null;
            string key = Entry(name);
            if (key == null) return null;
            if (m_Loaded.TryGetValue((key, type), out var o) && Alive(o)) return o;
            string assetName = m_Names[key];
            Type made = type;
            if (type == typeof(Object))
            {
                string ext = Path.GetExtension(key);
                made = s_TextExtensions.Contains(ext) ? typeof(TextAsset)
                    : ext == ".png" || ext == ".jpg" || ext == ".tga" ? typeof(Object).Assembly.GetType("UnityEngine.Texture2D")
                    : ext == ".mp3" || ext == ".ogg" || ext == ".wav" ? typeof(Object).Assembly.GetType("UnityEngine.AudioClip")
                    : ext == ".mat" ? typeof(Object).Assembly.GetType("UnityEngine.Material")
                    : typeof(GameObject);
            }
            o = made == typeof(TextAsset) ? new TextAsset(m_Entries[key]) { name = assetName } : CreatePlaceholder(made ?? typeof(GameObject), assetName);
            if (o is RuntimeAnimatorController rac) rac.Read(System.Text.Encoding.UTF8.GetString(m_Entries[key]));
            if (o is GameObject go) SetInspectorValues(go, System.Text.Encoding.UTF8.GetString(m_Entries[key]), key);
            m_Loaded[(key, type)] = o;
            return o;
        }

        static void SetInspectorValues(GameObject go, string text, string key)
        {
            foreach (var line in text.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                int colon = line.IndexOf(':'), dot = colon > 0 ? line.LastIndexOf('.', colon) : -1;
                Type t = dot > 0 ? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(line.Substring(0, dot))).FirstOrDefault(x => x != null) : null;
                var f = t?.GetField(line.Substring(dot + 1, colon - dot - 1).Trim());
                if (f == null) { Debug.LogError("Unknown inspector value in " + key + ": " + line); continue; }
                string v = line.Substring(colon + 1).Trim();
                f.SetValue(go.GetComponent(t), f.FieldType.IsEnum ? Enum.Parse(f.FieldType, v) : Convert.ChangeType(v, f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (var o in m_Loaded.Values) Lifecycle.Destroy(o);
            m_Loaded.Clear();
            m_Destroyed = true;
        }
    }
}
