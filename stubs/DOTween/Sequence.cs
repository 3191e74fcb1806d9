// Stand-in for DOTween's Sequence: tweens placed on one timeline (Append, Insert, PrependInterval)
// and played together; a nested tween is driven by its sequence only.
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private readonly List<KeyValuePair<float, Tween>> _items = new List<KeyValuePair<float, Tween>>();
        private int _loop = -1;

        internal void Place(float at, Tween t)
        {
            t.sequenced = true;
            _items.Add(new KeyValuePair<float, Tween>(at, t));
            duration = System.Math.Max(duration, at + t.Span);
        }

        internal void Shift(float interval)
        {
            for (int i = 0; i < _items.Count; i++)
                _items[i] = new KeyValuePair<float, Tween>(_items[i].Key + interval, _items[i].Value);
            duration += interval;
        }

        /// <summary>
        /// The sequence's own ease is never read, so SetEase on a Sequence does nothing here,
        /// unlike DOTween, which eases the whole timeline with it.
        /// </summary>
        internal override void Apply(float time, int loop, bool backwards)
        {
            if (loop != _loop)
            {
                _loop = loop;
                foreach (var item in _items) item.Value.doneInSequence = false;
            }
            if (backwards) time = duration - time;
            foreach (var item in _items.ToArray())
            {
                Tween t = item.Value;
                float local = time - item.Key - t.delay;
                if (local < 0 || t.doneInSequence) continue;
                if (t.TargetGone || t.GoTo(local))
                {
                    t.doneInSequence = true;
                    if (!t.TargetGone && t.onComplete != null) t.onComplete();
                }
            }
        }
    }
}
