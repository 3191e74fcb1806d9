// Stands in for Unity's UnityEngine.Coroutine: a routine of a MonoBehaviour, resumed by the stand-in frame loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        enum Wait { Frame, Seconds, EndOfFrame, Condition, Child }

        static readonly List<Coroutine> s_Running = new List<Coroutine>();

        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal bool m_Done, m_Stopped;
        Wait m_Wait;
        float m_Until;
        int m_YieldFrame;
        Func<bool> m_Condition;
        Coroutine m_Child;

        Coroutine() { }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { m_Owner = owner, m_Routine = routine };
            s_Running.Add(c);
            c.Advance();
            return c;
        }

        internal void Stop()
        {
            if (m_Done || m_Stopped) return;
            m_Stopped = true;
            s_Running.Remove(this);
            m_Child?.Stop();
        }

        internal static void StopWhere(Predicate<Coroutine> match)
        {
            foreach (var c in s_Running.ToArray()) if (match(c)) c.Stop();
        }

        internal static void Clear() { s_Running.Clear(); }

        void Advance()
        {
            while (!m_Stopped)
            {
                bool more;
                try { more = m_Routine.MoveNext(); }
                catch (Exception e) { Debug.LogException(e, m_Owner); more = false; }
                if (m_Stopped) return;
                if (!more) { Finish(); return; }
                m_YieldFrame = Time.frameCount;
                m_Child = null;
                switch (m_Routine.Current)
                {
                    case WaitForSeconds w: m_Wait = Wait.Seconds; m_Until = Time.time + w.m_Seconds; return;
                    case WaitForEndOfFrame _: m_Wait = Wait.EndOfFrame; return;
                    case Coroutine co:
                        if (co.m_Done) continue;
                        m_Wait = Wait.Child; m_Child = co; return;
                    case AsyncOperation op: m_Wait = Wait.Condition; m_Condition = () => op.isDone; return;
                    case CustomYieldInstruction cy: m_Wait = Wait.Condition; m_Condition = () => !cy.keepWaiting; return;
                    case IEnumerator nested:
                        var child = Start(m_Owner, nested);
                        if (child.m_Done) continue;
                        m_Wait = Wait.Child; m_Child = child; return;
                    default: m_Wait = Wait.Frame; return;
                }
            }
        }

        void Finish()
        {
            m_Done = true;
            s_Running.Remove(this);
            foreach (var c in s_Running.ToArray())
                if (c.m_Child == this && !c.m_Stopped) c.Advance();
        }

        bool Ready(bool endOfFrame)
        {
            if (endOfFrame) return m_Wait == Wait.EndOfFrame;
            if (m_Wait == Wait.EndOfFrame || Time.frameCount <= m_YieldFrame) return false;
            switch (m_Wait)
            {
                case Wait.Seconds: return Time.time >= m_Until - 1e-5f;
                case Wait.Condition: return m_Condition();
                case Wait.Child: return m_Child.m_Done;
                default: return true;
            }
        }

        internal static void RunPhase(bool endOfFrame)
        {
            foreach (var c in s_Running.ToArray())
            {
                if (c.m_Stopped || c.m_Done) continue;
                if (!ReferenceEquals(c.m_Owner, null) && (!Object.Alive(c.m_Owner) || !c.m_Owner.gameObject.activeInHierarchy)) { c.Stop(); continue; }
                bool ready;
                try { ready = c.Ready(endOfFrame); }
                catch (Exception e) { Debug.LogException(e); ready = true; }
                if (ready) c.Advance();
            }
        }
    }
}
