using UnityEngine;

/// <summary>
/// Per-prefab bullet settings that GameBullet reads on launch: the flight kind, the particles it
/// turns along the flight direction, and the bend of the BANYE2 flight.
/// </summary>
public class BulletAdjust : MonoBehaviour
{
	public enum BULLET_TYPE
	{
		CLASSIC, FROM_SKY, BANYE, BANYE2, PARABOLA
	}

	public BULLET_TYPE bulletType = BULLET_TYPE.CLASSIC;
	public ParticleSystem[] rotaParticle = new ParticleSystem[0];
	public ParticleSystem[] rotaRear = new ParticleSystem[0];
	public ParticleSystem delayShowParticle;
	// BANYE2: forward part, random left-right range (mirrored for every second bullet) and upward part.
	public float HAngleF = 1f;
	public float HAngleLRMin = 0f;
	public float HAngleLRMax = 1f;
	public float HAngleHMin = 0f;
}
