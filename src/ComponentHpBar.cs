/*
 * A two-layer health bar. The green slider jumps to the new value at once, while the red one eases
 * there over 1 s, leaving a trailing red segment.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ComponentHpBar : ComponentBase {
    public Slider barGreen;
    public Slider barRed;

    /// <summary>
    /// The red slider's instance ID doubles as the tween ID, so each bar has its own tween.
    /// </summary>
    private int tweenIdRedBar {
        get { return barRed.GetInstanceID(); }
    }

    public void SetMaxValue(float maxValue) {
        barGreen.maxValue = barRed.maxValue = maxValue;
    }

    public void SetValue(float value) {
        barGreen.value = value;
        // The previous red tween is completed before a new one starts, so overlapping tweens never
        // fight over barRed.value.
        DOTween.Complete(tweenIdRedBar);
        DOTween.To(
            () => barRed.value,
            (float change) => { barRed.value = change; },
            value,
            1f)
            .SetId(tweenIdRedBar);
    }
}
