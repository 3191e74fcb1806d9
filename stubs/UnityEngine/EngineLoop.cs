// Part of the Unity stand-in: the frame loop that a host (or a test) steps on a simulated clock, playing Unity's player loop.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        // Simulated seconds per frame.
        public static float FrameDelta = 1f / 30f;
        // Called each frame after the components' Update (DOTween runs its tweens here).
        public static event Action OnUpdate;
        // The host builds the named scene's objects; called by scene loads after the old roots are gone.
        public static Action<string> SceneBuilder;
        // What Application.OpenURL was asked to open.
        public static readonly List<string> OpenedURLs = new List<string>();

        internal static readonly List<Transform> RootList = new List<Transform>();
        static readonly List<Behaviour> s_Behaviours = new List<Behaviour>();
        static readonly List<(Object obj, float due)> s_Destroys = new List<(Object, float)>();
        static readonly Queue<Action> s_Posted = new Queue<Action>();
        static readonly object s_Lock = new object();
        static int s_External;
        static Action s_Input;
        static string s_PendingScene;
        static AsyncOperation s_PendingOp;
        internal static event Action Resetting;
        internal static int MainThreadId = Environment.CurrentManagedThreadId;

        // One frame: posted actions, a pending scene load, Start, Update, OnUpdate, Invoke, coroutines,
        // LateUpdate, end-of-frame coroutines, destroys.
        public static void Step()
        {
            MainThreadId = Environment.CurrentManagedThreadId;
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
            // As Unity: a script added by a Start starts in the same frame, before any Update.
            for (int n = -1; n != s_Behaviours.Count; )
            {
                n = s_Behaviours.Count;
                foreach (var b in s_Behaviours.ToArray())
                    if (!b.m_Started && b.m_Awoken && b.isActiveAndEnabled && Object.Alive(b)) Lifecycle.RunStart(b);
            }
            var behaviours = s_Behaviours.ToArray();
            foreach (var b in behaviours)
            {
                var m = Lifecycle.Of(b.GetType()).Update;
                if (m != null && b.m_Started && b.isActiveAndEnabled) Lifecycle.Call(b, m);
            }
            var input = s_Input; s_Input = null;
            try { input?.Invoke(); } catch (Exception e) { Debug.LogException(e); }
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

        // Steps frames until that much unscaled simulated time has passed.
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameDelta - 1e-4);
            for (int i = 0; i < frames; i++) Step();
        }

        // Steps frames until done() (checked before each frame); false when maxSeconds passed first.
        public static bool RunUntil(Func<bool> done, float maxSeconds)
        {
            for (float t = 0f; !done(); t += FrameDelta)
            {
                if (t >= maxSeconds - 1e-4f) return false;
                Step();
            }
            return true;
        }

        // Thread-safe: runs the action on the main loop at the start of the next Step.
        public static void Post(Action action)
        {
            lock (s_Lock) s_Posted.Enqueue(action);
        }

        // The host's tap on target: two frames. Input's primary mouse button goes down on the first and up on the second, at
        // target's screen point (through its canvas's camera, else the main camera; else the screen centre); press and
        // release run in those frames after Update, where Unity's event system delivers pointer events; meanwhile a UI
        // raycast at that point finds target when it is under a canvas, and otherwise the pointer is over that scene
        // object: a ray from that point hits its colliders (Collider.Raycast) until the next tap.
        public static void Tap(GameObject target, Action press, Action release)
        {
            Canvas canvas = null;
            for (var t = target.m_Transform; t != null && canvas == null; t = t.m_Parent)
                canvas = t.m_GameObject.GetComponentNoGrow(typeof(Canvas)) as Canvas;
            Camera cam = canvas != null ? canvas.worldCamera : Camera.main;
            Vector3 p = cam != null ? cam.WorldToScreenPoint(target.transform.position) : canvas != null ? target.transform.position : new Vector3(-1f, 0f, 0f);
            if (!(p.x >= 0f && p.x <= Screen.width && p.y >= 0f && p.y <= Screen.height)) p = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
            Input.Press(new Vector3(p.x, p.y, 0f), canvas != null ? target : null, canvas != null ? null : target);
            s_Input = press; Step();
            s_Input = release; Step();
        }

        // The app goes to the background (true) or comes back (false): OnApplicationPause(bool) on every active script.
        public static void ApplicationPause(bool paused)
        {
            s_Behaviours.RemoveAll(b => !Object.Alive(b));
            foreach (var b in s_Behaviours.ToArray())
                if (b.isActiveAndEnabled && Object.Alive(b))
                    Lifecycle.Call(b, Lifecycle.Find(b.GetType(), "OnApplicationPause", typeof(bool)), paused);
        }

        // Thread-safe: an outside operation (an HTTP request) is in flight; Step first waits (at most 30 s real time)
        // until none is, so a request completes within one simulated frame.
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

        // For tests: destroys every object and forgets coroutines, invokes, posted actions, the scene and the clock.
        public static void Reset()
        {
            MainThreadId = Environment.CurrentManagedThreadId;
            Resetting?.Invoke();
            foreach (var t in RootList.ToArray()) Lifecycle.Destroy(t.m_GameObject);
            RootList.Clear(); s_Behaviours.Clear(); s_Destroys.Clear();
            lock (s_Lock) s_Posted.Clear();
            Coroutine.Clear();
            Invoker.Clear();
            s_PendingScene = null; s_PendingOp = null;
            Application.loadedLevelName = "";
            OpenedURLs.Clear();
            Time.Reset();
            Input.Reset(); s_Input = null;
            Random.InitState(0);
        }

        internal static void Register(GameObject go) => RootList.Add(go.m_Transform);
        internal static void Unregister(GameObject go) => RootList.Remove(go.m_Transform);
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

        internal static void RequestScene(string name, AsyncOperation op)
        {
            s_PendingScene = name;
            s_PendingOp = op;
        }

        static void LoadPendingScene()
        {
            if (s_PendingScene == null) return;
            string name = s_PendingScene;
            var op = s_PendingOp;
            s_PendingScene = null; s_PendingOp = null;
            foreach (var root in RootList.ToArray())
            {
                var go = root.m_GameObject;
                if (!go.m_Asset && !go.m_KeepOnLoad) Lifecycle.Destroy(go);
            }
            Application.loadedLevelName = name;
            SceneBuilder?.Invoke(name);
            if (op != null) op.m_Done = true;
        }
    }
}
