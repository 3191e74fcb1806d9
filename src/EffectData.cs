/// <summary>
/// A camera effect: a value that ramps in over beginDuration, holds for flatDuration (negative:
/// until removed), ramps out over endDuration, or over forceEndDuration when removed early.
/// </summary>
public class EffectData
{
	public float value;
	public float beginDuration;
	public float flatDuration;
	public float endDuration;
	public float forceEndDuration;

	public static EffectData uiMediumShake = new EffectData { value = 8f, beginDuration = 0.05f, flatDuration = 0.15f, endDuration = 0.2f, forceEndDuration = 0.1f };
}
