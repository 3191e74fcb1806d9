// Stand-in for DOTween's Tweener: one value driven from its start (read when the tween starts, after
// its delay) to its end value.
using System;

namespace DG.Tweening
{
    public class Tweener : Tween
    {
        private readonly Action _startup;
        private readonly Action<float> _set;
        private bool _started;

        internal Tweener(object target, float duration, Action startup, Action<float> set)
        {
            this.target = target;
            this.duration = duration;
            _startup = startup;
            _set = set;
        }

        internal override void Apply(float time, int loop, bool backwards)
        {
            if (!_started)
            {
                _started = true;
                _startup();
            }
            float t = duration > 0 ? time / duration : 1;
            _set(EaseCurves.Evaluate(ease, backwards ? 1 - t : t));
        }
    }
}
