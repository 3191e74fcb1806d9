using UnityEngine;

/// <summary>
/// Moves a point from start to end over a time; Completed once the time has passed.
/// </summary>
public class LerpUtility
{
	private float duration;
	private float startTime;
	private Vector3 start;
	private Vector3 end;

	public void Reset(float duration, Vector3 start, Vector3 end)
	{
		this.duration = duration;
		this.start = start;
		this.end = end;
		startTime = Time.unscaledTime;
	}

	public bool Completed
	{
		get { return Time.unscaledTime - startTime >= duration; }
	}

	public Vector3 Value
	{
		get { return duration <= 0f ? end : Vector3.Lerp(start, end, (Time.unscaledTime - startTime) / duration); }
	}
}
