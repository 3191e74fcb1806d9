// Stands in for Unity's UnityEngine.AssetBundle: a bundle's bytes are a zip archive. Its assets are the entries, named
// assets/<bundle>/<entry> in lower case; a TextAsset gives an entry's bytes, any other type a blank placeholder named after
// the entry's file (its case kept, as an asset keeps its name). A prefab entry's text, when it has any, gives the inspector
// values a real prefab holds, a line each, on the prefab's root or, after "path/", on that child: "Component.field: value"
// adds that game script (by its type name) with the field set (an enum by its name; a list of objects by its count),
// "Component" alone adds the script as it is; "Animator: m1, m2" and "Animator.STATE: m1, m2" give an Animator the
// animation events of its first state's clip or of STATE's ("+path": the clip turns that child on), "Animation: m1, m2"
// an Animation those of its clip; "-path" keeps that child inactive. Its clones keep them.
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
                if (line.StartsWith("-")) { go.transform.Find(line.Substring(1)).gameObject.SetActive(false); continue; }
                int colon = line.IndexOf(':');
                string head = colon < 0 ? line : line.Substring(0, colon).Trim(), v = colon < 0 ? null : line.Substring(colon + 1).Trim();
                var target = go;
                int slash = head.LastIndexOf('/');
                if (slash > 0) { target = go.transform.Find(head.Substring(0, slash)).gameObject; head = head.Substring(slash + 1); }
                int dot = head.LastIndexOf('.');
                string member = null;
                Type t = TypeNamed(head);
                if (t == null && dot > 0) { t = TypeNamed(head.Substring(0, dot)); member = head.Substring(dot + 1); }
                if (v == null && member == null && t != null && typeof(Component).IsAssignableFrom(t)) { target.GetComponent(t); continue; }
                if (v != null && t == typeof(Animator)) { ((Animator)target.GetComponent(t)).AddEvents(member ?? "", RuntimeAnimatorController.Methods(v)); continue; }
                if (v != null && member == null && t == typeof(Animation)) { ((Animation)target.GetComponent(t)).m_Events = RuntimeAnimatorController.Methods(v); continue; }
                var f = v == null || member == null ? null : t?.GetField(member);
                if (f == null) { Debug.LogError("Unknown inspector value in " + key + ": " + line); continue; }
                var c = target.GetComponent(t);
                if (GameObject.IsObjectList(f.FieldType)) f.SetValue(c, target.ObjectList(f, int.Parse(v)));
                else f.SetValue(c, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, v) : Convert.ChangeType(v, f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        // A game script by its name, or an engine component by its short name (Animator).
        static Type TypeNamed(string name) =>
            AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(x => x != null) ?? typeof(Object).Assembly.GetType("UnityEngine." + name);

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (var o in m_Loaded.Values) Lifecycle.Destroy(o);
            m_Loaded.Clear();
            m_Destroyed = true;
        }
    }
}
