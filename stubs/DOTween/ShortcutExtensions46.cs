// Stand-in for DOTween's ShortcutExtensions46 (the uGUI shortcuts): a UI graphic's colour and a
// RectTransform's anchored position.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions46
    {
        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return DOTween.Make(target, () => target.color, v => target.color = v, endValue, duration,
                (a, b, e) => new Color(a.r + (b.r - a.r) * e, a.g + (b.g - a.g) * e, a.b + (b.b - a.b) * e, a.a + (b.a - a.a) * e));
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return DOTween.Make(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration,
                (a, b, e) => new Vector2(ShortcutExtensions.Snap(a.x + (b.x - a.x) * e, snapping), ShortcutExtensions.Snap(a.y + (b.y - a.y) * e, snapping)));
        }
    }
}
