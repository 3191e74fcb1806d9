// Stands in for Unity's UnityEngine.WWW: real HTTP through System.Net.Http on a worker thread (local paths and
// file:// URLs are read from disk). When GAME_SERVER_URL is set, every http(s) request goes to that address with
// its own path and query. The result shows on the main loop: the request counts as an outside operation
// (EngineLoop.BeginExternal/EndExternal), so it is done at the next EngineLoop.Step.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        /// <summary>
        /// Requests give up after 30 seconds with the error "Request timeout"; Unity's WWW has no
        /// such limit.
        /// </summary>
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        bool m_Done;
        string m_Error;
        byte[] m_Bytes = new byte[0];
        Dictionary<string, string> m_ResponseHeaders = new Dictionary<string, string>();
        AssetBundle m_Bundle;
        readonly bool m_Cached;
        readonly Hash128 m_Hash;

        public WWW(string url) : this(url, null, null, false, default) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers, false, default) { }
        public WWW(string url, byte[] postData) : this(url, postData, null, false, default) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData ?? new byte[0], headers, false, default) { }

        WWW(string url, byte[] postData, Dictionary<string, string> headers, bool cached, Hash128 hash)
        {
            this.url = url;
            m_Cached = cached;
            m_Hash = hash;
            byte[] hit = cached ? Caching.Get(url, hash) : null;
            if (hit != null) { m_Bytes = hit; m_Done = true; return; }
            EngineLoop.BeginExternal();
            Task.Run(async () =>
            {
                byte[] body = new byte[0]; string error = null; var responseHeaders = new Dictionary<string, string>();
                try { (body, error, responseHeaders) = await Fetch(url, postData, headers); }
                catch (Exception e) { error = e is TaskCanceledException ? "Request timeout" : e.GetBaseException().Message; }
                EngineLoop.Post(() =>
                {
                    m_Bytes = body ?? new byte[0]; m_Error = error; m_ResponseHeaders = responseHeaders; m_Done = true;
                    if (m_Cached && error == null) Caching.Put(this.url, m_Hash, m_Bytes);
                });
                EngineLoop.EndExternal();
            });
        }

        public static WWW LoadFromCacheOrDownload(string url, int version) => LoadFromCacheOrDownload(url, Hash128.Parse(version.ToString("x32")));
        /// <summary>
        /// The crc is ignored here; Unity fails the load when a non-zero CRC does not match the
        /// content.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) => LoadFromCacheOrDownload(url, version);
        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash) => new WWW(url, null, null, true, hash);
        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash, uint crc) => LoadFromCacheOrDownload(url, hash);

        // GAME_SERVER_URL (e.g. http://127.0.0.1:8123) takes every http(s) request, keeping its path and query.
        internal static string Redirect(string url)
        {
            string server = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
            if (string.IsNullOrEmpty(server) || !Uri.TryCreate(url, UriKind.Absolute, out var u) || (u.Scheme != "http" && u.Scheme != "https")) return url;
            return server.TrimEnd('/') + u.PathAndQuery;
        }

        static async Task<(byte[], string, Dictionary<string, string>)> Fetch(string url, byte[] postData, Dictionary<string, string> headers)
        {
            string local = url.StartsWith("jar:") ? url.Substring(4) : url;
            if (local.StartsWith("file://")) local = new Uri(local).LocalPath;
            if (!local.Contains("://"))
                return File.Exists(local)
                    ? (File.ReadAllBytes(local), null, new Dictionary<string, string>())
                    : (new byte[0], "Couldn't open file " + local, new Dictionary<string, string>());

            using var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, Redirect(url));
            if (postData != null) request.Content = new ByteArrayContent(postData);
            if (headers != null)
                foreach (var h in headers)
                    if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
                    {
                        request.Content.Headers.Remove(h.Key);
                        request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
            using var response = await s_Client.SendAsync(request);
            byte[] body = await response.Content.ReadAsByteArrayAsync();
            var rh = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var h in response.Headers.Concat(response.Content.Headers)) rh[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
            rh["STATUS"] = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
            string error = response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
            return (body, error, rh);
        }

        public string url { get; }
        public bool isDone => m_Done;
        public override bool keepWaiting => !m_Done;
        /// <summary>
        /// Progress jumps from 0 to 1; Unity reports the fraction downloaded so far.
        /// </summary>
        public float progress => m_Done ? 1f : 0f;
        public string error => m_Done ? m_Error : null;
        public byte[] bytes => m_Done ? m_Bytes : new byte[0];
        public string text => m_Done ? Encoding.UTF8.GetString(m_Bytes) : "";
        public AssetBundle assetBundle
        {
            get
            {
                if (!m_Done || m_Error != null) return null;
                return m_Bundle ?? (m_Bundle = AssetBundle.FromBytes(m_Bytes, AssetBundle.NameFromUrl(url, m_Cached)));
            }
        }
        /// <summary>
        /// This does nothing here, so a running request still finishes; Unity's Dispose aborts it.
        /// </summary>
        public void Dispose() { }
    }
}
