// Stands in for the game's server and CDN on 127.0.0.1 only: the CDN's version file and bundles (zips of
// assets/bundles/<bundle>/), the login form's JSON answer, and the RPC batches (GetServerTime, GetCurrentUser,
// empty data for every other type). Anything else (analytics, announcements) gets 200 and an empty body.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using VALRARIX;

namespace GameServer
{
    public class StandInServer
    {
        public const string LoginPath = "/g/main/";
        public const string RpcPath = "/rpc";

        readonly HttpListener m_Listener = new HttpListener();
        readonly string m_Bundles;
        readonly string m_UserFile;
        readonly List<RpcRequest> m_Requests = new List<RpcRequest>();

        // The gs_error_code the login answers (null: "0", success), e.g. "2" for a banned user.
        public string LoginErrorCode { get; set; }
        // A test's change to the user of user.json before GetCurrentUser answers it (null: as the file says).
        public Action<BeanUser> EditUser { get; set; }
        // The server clock GetServerTime answers, in Unix ms (null: the real clock).
        public long? TimeMs { get; set; }
        public int Port { get; }
        public string Url => "http://127.0.0.1:" + Port;

        public StandInServer(int port, string repoRoot = null)
        {
            Port = port;
            repoRoot = repoRoot ?? FindRepoRoot();
            m_Bundles = Path.Combine(repoRoot, "assets", "bundles");
            m_UserFile = Path.Combine(repoRoot, "stubs", "GameServer", "user.json");
            m_Listener.Prefixes.Add(Url + "/");
        }

        // Every request received so far (its rpcType and data, the command's message), in order.
        public RpcRequest[] ReceivedRequests { get { lock (m_Requests) return m_Requests.ToArray(); } }
        public int[] ReceivedRpcTypes => ReceivedRequests.Select(r => r.rpcType).ToArray();

        static string FindRepoRoot()
        {
            foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (File.Exists(Path.Combine(d.FullName, "Game.sln"))) return d.FullName;
            throw new DirectoryNotFoundException("Game.sln not found above " + Directory.GetCurrentDirectory());
        }

        public void Start()
        {
            m_Listener.Start();
            Task.Run(async () =>
            {
                while (m_Listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = await m_Listener.GetContextAsync(); }
                    catch (Exception) { break; }
                    _ = Task.Run(() => Serve(ctx));
                }
            });
        }

        public void Stop()
        {
            try { m_Listener.Stop(); m_Listener.Close(); } catch (ObjectDisposedException) { }
        }

        void Serve(HttpListenerContext ctx)
        {
            var response = ctx.Response;
            try
            {
                byte[] body = Answer(ctx.Request);
                response.StatusCode = 200;
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("GameServer: " + ctx.Request.HttpMethod + " " + ctx.Request.Url + ": " + e);
                response.StatusCode = 500;
            }
            finally { response.Close(); }
        }

        byte[] Answer(HttpListenerRequest request)
        {
            string path = request.Url.AbsolutePath;
            string last = path.Substring(path.LastIndexOf('/') + 1);
            if (request.HttpMethod == "GET")
            {
                // …/<platform>/v_<version>.txt: the version file.
                if (last.StartsWith("v_") && last.EndsWith(".txt"))
                    return File.ReadAllBytes(Path.Combine(m_Bundles, "version.json"));
                // …/<platform>/<bundle>_<hash>: the bundle's folder as a zip.
                int cut = last.LastIndexOf('_');
                if (cut > 0 && cut < last.Length - 1 && last.Substring(cut + 1).All(Uri.IsHexDigit))
                    return Zip(Path.Combine(m_Bundles, last.Substring(0, cut)));
                return new byte[0];
            }
            byte[] data;
            using (var ms = new MemoryStream()) { request.InputStream.CopyTo(ms); data = ms.ToArray(); }
            if (path == RpcPath) return Rpc(data);
            if (path.EndsWith(LoginPath)) return Login();
            return new byte[0];
        }

        static byte[] Zip(string folder)
        {
            var ms = new MemoryStream();
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                if (Directory.Exists(folder))
                    foreach (var file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                        zip.CreateEntryFromFile(file, Path.GetRelativePath(folder, file).Replace('\\', '/'));
            return ms.ToArray();
        }

        // The JSON object (string to string) that AccountData reads.
        byte[] Login()
        {
            var answer = new Dictionary<string, string>
            {
                { "gs_error_code", LoginErrorCode ?? "0" },
                { "gs_uid", "1" },
                { "gs_local_token", "local-token-1" },
                { "gs_rpc_url", Url + RpcPath },
                { "gs_rpc_session_id", "session-1" },
                { "gs_firstplay", "false" },
            };
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
        }

        // One RpcResponse a request, in order, errorCode 0 and data always set.
        byte[] Rpc(byte[] data)
        {
            var batch = ProtoBuf.Serializer.Deserialize<RpcRequestBatch>(new MemoryStream(data));
            var answer = new RpcResponseBatch { erroCode = 0, token = batch.token ?? "" };
            foreach (var request in batch.requestList)
            {
                lock (m_Requests) m_Requests.Add(request);
                object reply = null;
                switch ((RpcType)request.rpcType)
                {
                    case RpcType.GetServerTime:
                        reply = new ResponseGetServerTime { time = TimeMs ?? DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };
                        break;
                    case RpcType.GetCurrentUser:
                        var user = JsonConvert.DeserializeObject<BeanUser>(File.ReadAllText(m_UserFile));
                        EditUser?.Invoke(user);
                        reply = new ResponseGetCurrentUser { user = user };
                        break;
                }
                var bytes = new MemoryStream();
                if (reply != null) ProtoBuf.Serializer.NonGeneric.Serialize(bytes, reply);
                answer.responseList.Add(new RpcResponse { errorCode = 0, data = bytes.ToArray() });
            }
            var output = new MemoryStream();
            ProtoBuf.Serializer.Serialize(output, answer);
            return output.ToArray();
        }
    }
}
