using UnityEngine;

/// <summary>
/// Per-prefab effect settings: which monster of an attack it belongs to (A the attacker, B the
/// target), which anchor of that monster it spawns at, whether it follows the anchor, and how many
/// seconds it lives before going back to the pool (0: until taken back by its owner).
/// </summary>
public class EffectAdjust : MonoBehaviour
{
	public enum TARGET_TYPE
	{
		A, B
	}

	/// <summary>
	/// An effect on the attacker plays once per attack, not once per target.
	/// </summary>
	public static class TARGET
	{
		public const TARGET_TYPE ONE = TARGET_TYPE.A;
	}

	public enum POSITION
	{
		root, center, shootpoint, ui, hand
	}

	public TARGET_TYPE target = TARGET_TYPE.A;
	public POSITION position = POSITION.root;
	public bool isFollow;
	public int destoryTime;
	public ParticleSystem subParticle;

	private GameObject _followTarget;
	private Vector3 _speed = Vector3.zero;
	private float _lifeTime;

	public void setFollowTarget(GameObject followTarget)
	{
		_followTarget = followTarget;
	}

	public void setSpeed(Vector3 speed)
	{
		_speed = speed;
	}

	void OnEnable()
	{
		_lifeTime = 0;
		_followTarget = null;
	}

	void Update()
	{
		if (_followTarget != null)
		{
			transform.position = _followTarget.transform.position;
			transform.rotation = _followTarget.transform.rotation;
		}
		else if (_speed != Vector3.zero)
		{
			transform.position += _speed * Time.deltaTime;
		}

		if (destoryTime > 0)
		{
			_lifeTime += Time.deltaTime;
			if (_lifeTime >= destoryTime)
			{
				PoolHandle.inst.Despawn(gameObject);
			}
		}
	}
}
