/*
 * Value is recomputed on each read from unscaled time, so it runs through a paused time scale;
 * ForceRemoval freezes the current value and switches Value and Completed to a fade to zero over
 * forceEndDuration.
 */
using UnityEngine;

/// <summary>
/// A value that ramps from 0 to its target, holds, and ramps back to 0 (see EffectData), on
/// unscaled time.
/// </summary>
public class FloatLerpToken
{
	private readonly float target;
	private readonly float flatDuration;
	private readonly float beginDuration;
	private readonly float endDuration;
	private readonly float forceEndDuration;
	private readonly float startTime;
	private float removalTime = -1f;
	private float removalValue;

	public FloatLerpToken(float target, float flatDuration, float beginDuration, float endDuration, float forceEndDuration)
	{
		this.target = target;
		this.flatDuration = flatDuration;
		this.beginDuration = beginDuration;
		this.endDuration = endDuration;
		this.forceEndDuration = forceEndDuration;
		startTime = Time.unscaledTime;
	}

	public float Value
	{
		get
		{
			float now = Time.unscaledTime;
			if (removalTime >= 0f)
			{
				return Ramp(removalValue, 0f, now - removalTime, forceEndDuration);
			}
			float t = now - startTime;
			if (t < beginDuration)
			{
				return Ramp(0f, target, t, beginDuration);
			}
			t -= beginDuration;
			// A negative flatDuration holds the target until ForceRemoval, and Completed stays
			// false until then.
			if (flatDuration < 0f || t < flatDuration)
			{
				return target;
			}
			return Ramp(target, 0f, t - flatDuration, endDuration);
		}
	}

	public bool Completed
	{
		get
		{
			float now = Time.unscaledTime;
			if (removalTime >= 0f)
			{
				return now - removalTime >= forceEndDuration;
			}
			return flatDuration >= 0f && now - startTime >= beginDuration + flatDuration + endDuration;
		}
	}

	public void ForceRemoval()
	{
		if (removalTime < 0f)
		{
			// Read before removalTime is set, so the fade starts from the value shown, e.g. 4
			// halfway into a 0.05 s ramp to 8.
			removalValue = Value;
			removalTime = Time.unscaledTime;
		}
	}

	private static float Ramp(float from, float to, float t, float duration)
	{
		// Mathf.Lerp clamps t, so past the duration the result stays at the end value.
		return duration <= 0f ? to : Mathf.Lerp(from, to, t / duration);
	}
}
