/*
 * Sets up a character object's visual references. Awake builds a per-character animator override
 * from the "anim_base" controller, using clips named from a key cut out of the object's name. It
 * also creates the shootTarget and shootFrom anchors and finds center, bottom, ui and shootPoint
 * by name, with RefHelper as a fallback source for the shoot point and hands. Start adds a blob
 * shadow to objects tagged enemy or role when the quality setting is off, and turns off shadow
 * receiving on every child renderer. hideShadow can later remove both kinds of shadow.
 */
using UnityEngine;

public class GameActorRef : MonoBehaviour
{
	[HideInInspector] public GameObject shootTarget;
	[HideInInspector] public GameObject shootFrom;
	[HideInInspector] public GameObject star;
	[HideInInspector] public GameObject center;
	[HideInInspector] public GameObject bottom;
	[HideInInspector] public GameObject ui;
	[HideInInspector] public GameObject shadow;
	[HideInInspector] public GameObject shootPoint;
	[HideInInspector] public GameObject leftHand;
	[HideInInspector] public GameObject rightHand;
	[HideInInspector] public GameObject activeSkillCircle;
	LineRenderer _activeSkillRedLine;
	LineRenderer _activeSkillBlueLine;
	ParticleSystem _selectedParticle;
	
	[HideInInspector] public GameObject passiveAttackCircle;
	LineRenderer _passiveAttackYellowLine;

	[HideInInspector] public GameObject selectTarget;

	/// <summary>
	/// Overrides one slot with the clip "ani_&lt;key&gt;_&lt;action&gt;" if the resource exists. A
	/// missing "relax" clip falls back to the key's attack clip. Any other missing action keeps the
	/// base controller's clip.
	/// </summary>
	void replaceClip(AnimationClipPair[] clips, int index, string keyName, string actionName)
	{
		string clipName = "ani_" + keyName + "_" + actionName;
		if (ResManager.instance.contain(clipName)) {
			clips[index].overrideClip = AllPrefabs.inst.getAsset<AnimationClip>(clipName);
		}
		else if (actionName == "relax") {
			clipName = "ani_" + keyName + "_attack";
			clips[index].overrideClip = AllPrefabs.inst.getAsset<AnimationClip>(clipName); 
		}
	}
	
	void Awake()
	{
		
		RefHelper rh = GetComponent<RefHelper>();
		// processing anim
		Animator ator = GetComponentInChildren<Animator>();
		if (ator != null)
		{
			AnimatorOverrideController aoc = new AnimatorOverrideController();
			aoc.runtimeAnimatorController = AllPrefabs.inst.getAsset<RuntimeAnimatorController>("anim_base");


			// The key is the text after the first "_" and before the first "-", or before the
			// first "(" if there is no "-". For example, "monster_wolf(Clone)" gives startIndex 7
			// and bracketIndex 12, so the key is "wolf". A name containing neither "-" nor "("
			// makes Substring throw.
			int startIndex = name.IndexOf("_");
			int endIndex = name.IndexOf("-");
			int bracketIndex = name.IndexOf("(");
			string keyName = string.Empty;
			if (endIndex != -1)
			{
				keyName = name.Substring(startIndex + 1, endIndex - startIndex - 1);
			}
			else
			{
				keyName = name.Substring(startIndex + 1, bracketIndex - startIndex - 1);
			}

			// Slot indices 0 to 9 must match the order of the clips in the anim_base controller.
			AnimationClipPair[] clips= aoc.clips;
			replaceClip(clips, 0, keyName, "idle");
			replaceClip(clips, 1, keyName, "attack");
			replaceClip(clips, 2, keyName, "hurt");
			replaceClip(clips, 3, keyName, "move");
			replaceClip(clips, 4, keyName, "die");
			replaceClip(clips, 5, keyName, "attack2");
			replaceClip(clips, 6, keyName, "attack3");
			replaceClip(clips, 7, keyName, "relax");
			replaceClip(clips, 8, keyName, "attack4");
			replaceClip(clips, 9, keyName, "up_down");

			// The edits were made to the local array, so it is assigned back to take effect.
			aoc.clips = clips;

			ator.runtimeAnimatorController = aoc;
		}


		// Empty child anchors, created fresh for every actor.
		shootTarget = new GameObject("shootTarget");
		shootTarget.transform.parent = gameObject.transform;
		shootFrom = new GameObject("shootFrom");
		shootFrom.transform.parent = gameObject.transform;


		center = Helper.findGameObject(gameObject, "center");

		bottom = Helper.findGameObject(gameObject, "bottom");
		ui = Helper.findGameObject(gameObject, "ui");
		
		// find shoot point
		shootPoint = Helper.findGameObject(gameObject, "shootPoint");
		if (shootPoint == null && rh != null)
		{
			shootPoint = rh.shootPoint;
		}
		
		// find hand.
		if (rh != null)
		{
			leftHand = rh.leftHand;
			rightHand = rh.rightHand;
		}
	}

	/// <summary>
	/// Stops all child renderers from casting shadows and destroys the blob shadow made in Start,
	/// if there is one.
	/// </summary>
	public void hideShadow()
	{
		// disable shadows.
		Renderer[] renderers = GetComponentsInChildren<Renderer>();
		foreach(Renderer render in renderers) {
			render.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;			
		}
		
		if (shadow != null) { Destroy(shadow); shadow = null;}
	}
	
	// Use this for initialization
	void Start () {

		// Only objects tagged enemy or role get the cheap blob shadow, lifted slightly to avoid
		// z-fighting with the ground.
		if (gameObject.CompareTag("enemy") || gameObject.CompareTag("role"))
		{
			// add shadow.
			if (!Session.userSettings.qualityOn)
			{
				shadow = AllPrefabs.inst.instantiateGameObject("shadow");
				shadow.transform.parent = gameObject.transform;
				shadow.transform.localPosition = Vector3.up * 0.01f;
			}
		}

		// disable receiving shadows.
		Renderer[] renderers = GetComponentsInChildren<Renderer>();
		foreach(Renderer render in renderers) {
			render.receiveShadows = false;
		}

	}
}
