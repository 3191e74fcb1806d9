/*
 * Plays a dialog's enter and exit animations by firing an Animator trigger named after an
 * AnimationEnum value and stretching the clip to a requested duration, optionally after a delay.
 * All timing uses unscaled time, so Time.timeScale has no effect on it. Animating and
 * AnimationRemainingTime let callers wait for the end time, and an optional camera shake is
 * registered once that time passes. The animator stays disabled after Awake until Enable is
 * called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(Animator))]
public class DialogAnimatorController : MonoBehaviour
{
    public enum AnimationEnum
    {
        None = 0,
        Minimize,
        Maximize,
        EnterFromLeft,
        EnterFromRight,
        EnterFromBottom,
        EnterFromTop,
        ExitToLeft,
        ExitToRight,
        ExitToBottom,
        ExitToTop,
        FadeIn,
        FadeOut
    }

    public AnimationEnum popIn;
    public AnimationEnum popOut;

    public bool cameraShakeAtEnd;

    public float popInDelay;
    public float popOutDelay;
    public float popInDuration = 0.15f;
    public float popOutDuration = 0.15f;

    private Dictionary<string,float> animationDurations = new Dictionary<string, float>();
    private float cameraShakeTime = float.MaxValue;
    private float animationStopTime;
	private Animator animator;

	private CanvasGroup canvasGroup;

	private void Awake()
	{
		animator = GetComponent<Animator>();
		animator.enabled = false;

		if (animator == null)
		{
			Debug.LogWarning("DialogController::Awake - No animator found: " + name);
		}
		if (this.animator != null && this.animator.runtimeAnimatorController == null)
		{
			Debug.LogWarning("DialogController::Awake - No runtime animator found: " + name);
		}
		if (this.animator != null && this.animator.runtimeAnimatorController != null && animator.runtimeAnimatorController.name != "DialogAnimator")
		{
			Debug.LogWarning("DialogController::Awake - Only accept DialogAnimators: " + name);
		}

		animator.updateMode = AnimatorUpdateMode.UnscaledTime;

		canvasGroup = gameObject.GetComponent<CanvasGroup>();
		if (canvasGroup == null)
		{
			canvasGroup = gameObject.AddComponent<CanvasGroup>();
		}

		// Clip lengths are cached by name for the speed calculation; the names must be distinct
		// because Dictionary.Add throws on a repeat.
		foreach (AnimationClip ac in this.animator.runtimeAnimatorController.animationClips)
		{
			animationDurations.Add(ac.name, ac.length);
		}
	}

	private void LateUpdate()
	{
		// The shake fires once, then cameraShakeTime is parked at MaxValue so it cannot fire again
		// until another animation sets it.
		if (Time.unscaledTime > cameraShakeTime)
		{
			DialogController.CameraEffectsController.RegisterShakeIntensity(EffectData.uiMediumShake);
			cameraShakeTime = float.MaxValue;
		}
	}

	public void Enable()
    {
		animator.enabled = true;
    }

    public void PopIn()
    {
        // With a delay, the dialog stays invisible until the delayed Animate restores full alpha,
        // so it is not seen in its resting pose while it waits.
        if (popInDelay > 0)
        {
            canvasGroup.alpha = 0f;
        }
        Animate(popIn, popInDuration, popInDelay);
    }

    public void PopOut()
    {
        Animate(popOut, popOutDuration, popOutDelay);
    }

    private void Animate(AnimationEnum animationEnum, float duration, float delay)
    {
        animationStopTime = Time.unscaledTime + duration + delay;
        if (delay > 0)
        {
            // Cancels any pending delayed animation so the latest PopIn or PopOut takes effect.
            StopAllCoroutines();
            StartCoroutine(AnimateEnumerator(animationEnum, duration, delay));
        }
        else
        {
            Animate(animationEnum, duration);
        }
    }

    private IEnumerator AnimateEnumerator(AnimationEnum animationEnum, float duration, float delay)
    {
        yield return new WaitForSeconds(delay);
        Animate(animationEnum, duration);
    }

	// duration is in seconds
	private void Animate(AnimationEnum animationEnum, float duration)
    {
        canvasGroup.alpha = 1f;
		if (animator == null || animationEnum == AnimationEnum.None)
		{
			// A missing animator or None ends the animation at once, so Animating reads false.
			this.animationStopTime = 0f;
			return;
		}
		try
		{
			string clipName = animationEnum.ToString();
			this.animator.SetTrigger(clipName);
			this.animationStopTime = Time.unscaledTime + duration;
			if (cameraShakeAtEnd)
			{
				this.cameraShakeTime = this.animationStopTime;
			}
			if (animationDurations.ContainsKey(clipName))
			{
				// Speed rescales the clip to the requested duration: a 0.3 second clip with a
				// duration of 0.15 plays at speed 2. A trigger with no clip of the same name plays
				// at normal speed.
				this.animator.speed = this.animationDurations[clipName] / duration;
			}
			else
			{
				this.animator.speed = 1f;
			}
		}
		catch
		{
			this.animationStopTime = 0f;
			Debug.Log("DialogAnimatorController::Animate - Cannot play animation: " + animationEnum.ToString());
		}
    }

    public bool Animating
    {
        get { return Time.unscaledTime < animationStopTime; }
    }

    public float AnimationRemainingTime
    {
        get { return animationStopTime - Time.unscaledTime; }
    }
}
