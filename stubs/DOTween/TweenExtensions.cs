// Stand-in for DOTween's TweenExtensions: controlling a running tween.
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween
        {
            t.playing = true;
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            t.playing = false;
            return t;
        }

        /// <summary>Jumps to that many seconds past the delay (across loops), then plays or stays paused.</summary>
        public static void Goto(this Tween t, float to, bool andPlay = false)
        {
            if (t.killed) return;
            t.delayElapsed = t.delay;
            if (t.GoTo(to)) t.Finish();
            t.playing = andPlay;
        }
    }
}
