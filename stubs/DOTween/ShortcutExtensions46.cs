// Stand-in for DOTween's ShortcutExtensions46 (the uGUI shortcuts): a UI graphic's colour and a
// RectTransform's anchored position.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions46
    {
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return DOTween.Make(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration,
                (a, b, e) => new Vector2(ShortcutExtensions.Snap(a.x + (b.x - a.x) * e, snapping), ShortcutExtensions.Snap(a.y + (b.y - a.y) * e, snapping)));
        }
    }
}
