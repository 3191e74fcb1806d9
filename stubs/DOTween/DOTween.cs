// Stand-in for DOTween's DOTween class (DG.Tweening): creates tweens and plays every running one on
// the engine's frame loop (EngineLoop.OnUpdate, scaled Time.deltaTime). A tween whose target object
// is destroyed is killed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> Running = new List<Tween>();
        private static bool _hooked;

        public static Sequence Sequence()
        {
            var s = new Sequence();
            Add(s);
            return s;
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Make(null, () => getter(), v => setter(v), endValue, duration, Lerp);
        }

        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return Make(null, () => startValue, v => setter(v), endValue, duration, Lerp);
        }

        /// <summary>Sends every running tween with this id or target to its end and fires its OnComplete
        /// (not tweens that loop forever).</summary>
        public static int Complete(object targetOrId, bool withCallbacks = false)
        {
            int n = 0;
            if (targetOrId == null) return 0;
            foreach (var t in Running.ToArray())
            {
                // withCallbacks is never read, so a sequence's nested OnComplete callbacks fire
                // here either way; DOTween fires a Sequence's internal callbacks only when
                // withCallbacks is true.
                if (t.killed || t.sequenced || t.loops < 0 || !(Equals(t.id, targetOrId) || Equals(t.target, targetOrId))) continue;
                t.CompleteNow();
                n++;
            }
            return n;
        }

        internal static int Kill(object target, bool complete)
        {
            int n = 0;
            foreach (var t in Running.ToArray())
            {
                if (t.killed || t.sequenced || !ReferenceEquals(t.target, target)) continue;
                if (complete) t.CompleteNow();
                t.killed = true;
                n++;
            }
            return n;
        }

        internal static Tweener Make<T>(object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp)
        {
            T start = default(T);
            var t = new Tweener(target, duration, () => start = get(), e => set(lerp(start, end, e)));
            Add(t);
            return t;
        }

        internal static float Lerp(float a, float b, float e)
        {
            return a + (b - a) * e;
        }

        private static void Add(Tween t)
        {
            if (!_hooked)
            {
                _hooked = true;
                EngineLoop.OnUpdate += Update;
                EngineLoop.Resetting += Running.Clear;
            }
            Running.Add(t);
        }

        private static void Update()
        {
            float dt = Time.deltaTime;
            foreach (var t in Running.ToArray())
            {
                if (t.sequenced) continue;
                try
                {
                    t.Advance(dt);
                }
                catch (Exception e)
                {
                    t.killed = true;
                    Debug.LogError("DOTween: tween failed and was killed: " + e);
                }
            }
            Running.RemoveAll(t => t.killed || t.sequenced);
        }
    }
}
