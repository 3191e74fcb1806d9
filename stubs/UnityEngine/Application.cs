// Stands in for Unity's UnityEngine.Application: an Android player whose data folders live under a per-run temp folder.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static readonly string s_Root = Path.Combine(Path.GetTempPath(), "unity-standin-" + Environment.ProcessId + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));

        static string Folder(string name)
        {
            var p = Path.Combine(s_Root, name);
            Directory.CreateDirectory(p);
            return p;
        }

        /// <summary>
        /// These values are fixed: always Android, never the editor, and version 1.0, whereas Unity
        /// reports the running build's platform and version.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static bool isEditor => false;
        public static string version => "1.0";
        /// <summary>
        /// Unlike Unity's folders, these are subfolders of a new per-run temp folder, created if
        /// missing on each read.
        /// </summary>
        public static string dataPath => Folder("data");
        public static string persistentDataPath => Folder("persistent");
        public static string streamingAssetsPath => Folder("streaming");
        public static int targetFrameRate { get; set; } = -1;
        public static string loadedLevelName { get; internal set; } = "";

        public static event LogCallback logMessageReceived;
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            var handlers = logMessageReceived;
            if (handlers == null) return;
            if (Environment.CurrentManagedThreadId != EngineLoop.MainThreadId)
            {
                EngineLoop.Post(() => RaiseLog(condition, stackTrace, type));
                return;
            }
            try { handlers(condition, stackTrace, type); }
            catch (Exception e) { Console.Error.WriteLine("[logMessageReceived] " + e); }
        }

        public static void LoadLevel(string name) => EngineLoop.RequestScene(name, null);
        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation();
            EngineLoop.RequestScene(name, op);
            return op;
        }

        // The URL is recorded in EngineLoop.OpenedURLs and printed; no browser opens.
        public static void OpenURL(string url)
        {
            EngineLoop.OpenedURLs.Add(url);
            Console.Out.WriteLine("OpenURL: " + url);
        }
    }
}
