using UnityEngine;

/// <summary>
/// Sits on an animated model: the clips' animation events call OnAnimationEvent with the id of one
/// of the definitions, which then plays its sound and particle; each frame the definitions check
/// for their enter clip on this animator.
/// </summary>
public class AnimationEventController : MonoBehaviour
{
	public Animator animator;
	public AnimationEventDefinition[] definitions = new AnimationEventDefinition[0];

	void Awake()
	{
		if (animator == null)
		{
			animator = GetComponent<Animator>();
		}
		foreach (AnimationEventDefinition definition in definitions)
		{
			definition.animationEventController = this;
		}
	}

	public void OnAnimationEvent(string id)
	{
		foreach (AnimationEventDefinition definition in definitions)
		{
			if (definition.id == id)
			{
				definition.PlaySound();
				definition.PlayParticle();
			}
		}
	}

	void LateUpdate()
	{
		foreach (AnimationEventDefinition definition in definitions)
		{
			definition.LateUpdate();
		}
	}
}
