using UnityEngine;

/// <summary>
/// Plays particle prefabs out of the GameObjectPool; the caller stores them back.
/// </summary>
public static class ParticleController
{
	/// <summary>
	/// Null when the prefab can't be had. Both callers play one-shot particles (loop false) and
	/// parent them themselves.
	/// </summary>
	public static GameObject PlayParticle(string particleName, Vector3 position, bool loop)
	{
		if (string.IsNullOrEmpty(particleName))
		{
			return null;
		}
		GameObject go = MonoBehaviorSingleton<GameObjectPool>.Instance.Retrieve(particleName);
		if (go == null)
		{
			return null;
		}
		go.transform.position = position;
		foreach (ParticleSystem particle in go.GetComponentsInChildren<ParticleSystem>())
		{
			particle.Play();
		}
		return go;
	}
}
