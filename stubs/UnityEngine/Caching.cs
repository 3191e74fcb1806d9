// Stands in for Unity's UnityEngine.Caching: the download cache of WWW.LoadFromCacheOrDownload, kept in memory
// per (url, hash) for this run.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Caching
    {
        static readonly Dictionary<string, byte[]> s_Cache = new Dictionary<string, byte[]>();
        static string Key(string url, Hash128 hash) => url + "#" + hash;

        public static long maximumAvailableDiskSpace { get; set; } = long.MaxValue;

        public static bool IsVersionCached(string url, Hash128 hash) { lock (s_Cache) return s_Cache.ContainsKey(Key(url, hash)); }
        public static bool MarkAsUsed(string url, Hash128 hash) => IsVersionCached(url, hash);

        internal static byte[] Get(string url, Hash128 hash) { lock (s_Cache) return s_Cache.TryGetValue(Key(url, hash), out var b) ? b : null; }
        internal static void Put(string url, Hash128 hash, byte[] bytes) { lock (s_Cache) s_Cache[Key(url, hash)] = bytes; }
    }
}
