// Stand-in for DOTween's TweenExtensions: controlling a running tween.
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        // Like DOTween's safe mode, a control call on a tween not made yet (null) only warns.
        public static T Play<T>(this T t) where T : Tween
        {
            if (t == null) { UnityEngine.Debug.LogWarning("DOTween: Play on a null tween"); return t; }
            t.playing = true;
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t == null) { UnityEngine.Debug.LogWarning("DOTween: Pause on a null tween"); return t; }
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
