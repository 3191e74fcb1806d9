// Stand-in for DOTween's Tween (DG.Tweening): what every tween and sequence shares. Time runs on the
// engine's frame loop (DOTween.Update on EngineLoop.OnUpdate, Time.deltaTime).
using System;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object id;
        internal object target;
        internal float delay;
        internal float delayElapsed;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.Linear;
        internal TweenCallback onComplete;
        internal bool playing = true;
        internal bool killed;
        internal bool sequenced;
        internal bool doneInSequence;
        internal float position;

        /// <summary>Delay plus all loops; infinite with infinite loops.</summary>
        internal float Span
        {
            get { return loops < 0 ? float.PositiveInfinity : delay + duration * loops; }
        }

        internal bool TargetGone
        {
            get { var o = target as UnityEngine.Object; return !ReferenceEquals(o, null) && o == null; }
        }

        /// <summary>Moves to p seconds past the delay; true when that is the tween's end.</summary>
        internal bool GoTo(float p)
        {
            position = Math.Max(p, 0);
            bool end = loops >= 0 && position >= duration * loops;
            int loop = 0;
            float local = 0;
            if (end)
            {
                loop = Math.Max(loops - 1, 0);
                local = duration;
            }
            else if (duration > 0)
            {
                loop = (int)(position / duration);
                local = position - loop * duration;
            }
            Apply(local, loop, loopType == LoopType.Yoyo && loop % 2 == 1);
            return end;
        }

        internal abstract void Apply(float time, int loop, bool backwards);

        internal void Advance(float dt)
        {
            if (killed || !playing) return;
            if (TargetGone)
            {
                killed = true;
                return;
            }
            if (delayElapsed < delay)
            {
                delayElapsed += dt;
                if (delayElapsed < delay) return;
                dt = delayElapsed - delay;
                delayElapsed = delay;
            }
            if (GoTo(position + dt)) Finish();
        }

        internal void Finish()
        {
            killed = true;
            if (onComplete != null) onComplete();
        }

        internal void CompleteNow()
        {
            if (killed || loops < 0) return;
            delayElapsed = delay;
            GoTo(duration * loops);
            Finish();
        }
    }
}
