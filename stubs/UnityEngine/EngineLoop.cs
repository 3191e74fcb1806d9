// Part of the Unity stand-in: the frame loop that a host (or a test) steps on a simulated clock, playing Unity's player loop.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public static float FrameDelta = 1f / 30f;
        public static event Action OnUpdate;
        public static Action<string> SceneBuilder;
        public static readonly List<string> OpenedURLs = new List<string>();
        public static bool QuitRequested;

        static readonly List<GameObject> s_All = new List<GameObject>();
        internal static readonly List<Transform> RootList = new List<Transform>();
        static readonly List<Behaviour> s_Behaviours = new List<Behaviour>();
        static readonly List<(Object obj, float due)> s_Destroys = new List<(Object, float)>();
        static readonly Queue<Action> s_Posted = new Queue<Action>();
        static readonly object s_Lock = new object();
        static int s_External;
        static string s_PendingScene;
        static AsyncOperation s_PendingOp;
        internal static event Action Resetting;

        public static void Step()
        {
            WaitForExternal();
            Time.Advance(FrameDelta);
            while (true)
            {
                Action a;
                lock (s_Lock) { if (s_Posted.Count == 0) break; a = s_Posted.Dequeue(); }
                try { a(); } catch (Exception e) { Debug.LogException(e); }
            }
            LoadPendingScene();

            s_Behaviours.RemoveAll(b => !Object.Alive(b));
            var behaviours = s_Behaviours.ToArray();
            foreach (var b in behaviours)
                if (!b.m_Started && b.m_Awoken && b.isActiveAndEnabled) Lifecycle.RunStart(b);
            foreach (var b in behaviours)
            {
                var m = Lifecycle.Of(b.GetType()).Update;
                if (m != null && b.m_Started && b.isActiveAndEnabled) Lifecycle.Call(b, m);
            }
            try { OnUpdate?.Invoke(); } catch (Exception e) { Debug.LogException(e); }
            Invoker.Run();
            Coroutine.RunPhase(false);
            foreach (var b in behaviours)
            {
                var m = Lifecycle.Of(b.GetType()).LateUpdate;
                if (m != null && b.m_Started && b.isActiveAndEnabled) Lifecycle.Call(b, m);
            }
            Coroutine.RunPhase(true);
            foreach (var d in s_Destroys.ToArray())
                if (d.due <= Time.time)
                {
                    s_Destroys.Remove(d);
                    Lifecycle.Destroy(d.obj);
                }
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameDelta - 1e-4);
            for (int i = 0; i < frames; i++) Step();
        }

        public static bool RunUntil(Func<bool> done, float maxSeconds)
        {
            for (float t = 0f; !done(); t += FrameDelta)
            {
                if (t >= maxSeconds - 1e-4f) return false;
                Step();
            }
            return true;
        }

        public static void Post(Action action)
        {
            lock (s_Lock) s_Posted.Enqueue(action);
        }

        public static void BeginExternal() { lock (s_Lock) s_External++; }
        public static void EndExternal() { lock (s_Lock) { s_External--; Monitor.PulseAll(s_Lock); } }

        static void WaitForExternal()
        {
            var sw = Stopwatch.StartNew();
            lock (s_Lock)
                while (s_External > 0)
                {
                    int left = 30000 - (int)sw.ElapsedMilliseconds;
                    if (left <= 0) break;
                    Monitor.Wait(s_Lock, left);
                }
        }

        public static void Reset()
        {
            Resetting?.Invoke();
            foreach (var t in RootList.ToArray()) Lifecycle.Destroy(t.m_GameObject);
            s_All.Clear(); RootList.Clear(); s_Behaviours.Clear(); s_Destroys.Clear();
            lock (s_Lock) s_Posted.Clear();
            Coroutine.Clear();
            Invoker.Clear();
            s_PendingScene = null; s_PendingOp = null;
            Application.loadedLevelName = "";
            OpenedURLs.Clear();
            QuitRequested = false;
            Time.Reset();
            Random.InitState(0);
        }

        internal static void Register(GameObject go) { s_All.Add(go); RootList.Add(go.m_Transform); }
        internal static void Unregister(GameObject go) { s_All.Remove(go); RootList.Remove(go.m_Transform); }
        internal static void Track(Component c) { if (c is Behaviour b) s_Behaviours.Add(b); }
        internal static void Reparented(Transform t)
        {
            if (t.m_Parent != null) RootList.Remove(t);
            else if (!RootList.Contains(t)) RootList.Add(t);
        }

        // The live objects of the scene (not prefab assets), in hierarchy order.
        internal static IEnumerable<GameObject> SceneObjects()
        {
            foreach (var root in RootList.ToArray())
            {
                var go = root.m_GameObject;
                if (go.m_Asset || !Object.Alive(go)) continue;
                foreach (var g in go.SelfAndDescendants(true)) if (Object.Alive(g)) yield return g;
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay) => s_Destroys.Add((obj, Time.time + delay));
        internal static void DestroyNow(Object obj) => Lifecycle.Destroy(obj);

        internal static void RequestScene(string name, AsyncOperation op)
        {
            s_PendingScene = name;
            s_PendingOp = op;
        }

        static void LoadPendingScene()
        {
            if (s_PendingScene == null || (s_PendingOp != null && !s_PendingOp.allowSceneActivation))
            {
                if (s_PendingOp != null) s_PendingOp.m_Progress = 0.9f;
                return;
            }
            string name = s_PendingScene;
            var op = s_PendingOp;
            s_PendingScene = null; s_PendingOp = null;
            foreach (var root in RootList.ToArray())
            {
                var go = root.m_GameObject;
                if (!go.m_Asset && !go.m_KeepOnLoad) Lifecycle.Destroy(go);
            }
            Application.loadedLevelName = name;
            Time.LevelLoaded();
            SceneBuilder?.Invoke(name);
            if (op != null) op.m_Done = true;
        }
    }
}
