using UnityEngine;

/// <summary>
/// Sits on an animated model; the event definitions read its animator to find the current clip.
/// </summary>
public class AnimationEventController : MonoBehaviour
{
	public Animator animator;
}
