/*
 * Manages modal UI dialogs that live under a persistent, scene-surviving canvas. Callers obtain an
 * instance with Get (from the object pool, or a cached instance for dialogs that opt out of
 * pooling), then call Show, and later Dismiss. A static list records which dialogs count as
 * active; every show or dismiss sorts that list by sibling index and recomputes which dialogs stay
 * enabled. Dismiss waits for child pop-out animations before returning the object to the pool or
 * deactivating it. A separate counter drives a shared loading indicator through paired ShowLoading
 * and HideLoading calls.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class DialogController : SafeMonoBehaviour, PreventStoreOnSceneTransition, PrioritizedResettable, IComparable<DialogController>
{
	public const string PersistentCanvasPath = "PersistentCanvas";
	public const int maxActiveDialogs = int.MaxValue;
	public const int activeDialogCountDisableMainCamera = int.MaxValue;
	/// <summary>
	/// Dialogs currently counted as open. Show moves a dialog to the end, and Dismiss removes it at
	/// once, even while its pop-out animation is still playing.
	/// </summary>
	private static List<DialogController> activeDialogControllers = new List<DialogController>();
	private static int mLoadingCount = 0;
	/// <summary>
	/// Instances of dialogs whose UsesGameObjectPool is false, keyed by prefab name, so later Get
	/// calls return the same object.
	/// </summary>
	private static Dictionary<string, GameObject> DialogsNotUsingPool = new Dictionary<string, GameObject>();
	
	public bool allowShowAudio = false;
	public bool allowDismissAudio = false;
	public AudioClip showAudioClip = null;
	public AudioClip dismissAudioClip = null;
	bool PreventStoreOnSceneTransition.PreventStoreOnSceneTransition { get { return true; } }
	public static bool DialogsActive { get { return activeDialogControllers.Count > 0; } }
	
	public bool Dismissing { get; protected set; }
	public bool Showing { get; protected set; }
	private GameObject dialogUnderlay = null;
	private DialogAnimatorController[] dialogAnimatorControllers;
	private CanvasGroup canvasGroup = null;
	static Canvas _persistentCanvas = null;
	static GameObject _prefabContainer = null;
	static CameraEffectsController _cameraEffectsController = null;
	static GameObject _loadingIndicator = null;

	protected virtual void OnEnable()
	{
		RegisterDialogEvents();
	}
	
	protected virtual void OnDisable()
	{
		UnregisterDialogEvents();
	}
	
	protected virtual void OnDestroy()
	{
		UnregisterDialogEvents();
	}
	
	private void RegisterDialogEvents()
	{
		// Enabling the object therefore also stops every running coroutine on this dialog.
		UnregisterDialogEvents();
	}
	
	private void UnregisterDialogEvents()
	{
		StopAllCoroutines();
	}
	
	protected virtual void Awake()
	{
		// The CanvasGroup is created here if missing, because Show and Dismiss toggle its
		// interactable flag without a null check.
		canvasGroup = gameObject.GetComponent<CanvasGroup>();
		if(canvasGroup == null)
		{
			canvasGroup = gameObject.AddComponent<CanvasGroup>();
		}
	}

	/// <summary>
	/// The dialog joins the active list immediately, so it counts as open during the delay.
	/// </summary>
	public virtual void ShowAfterDelay(float delay)
	{
		activeDialogControllers.Remove(this);
		activeDialogControllers.Add(this);
		
		gameObject.SetActive(true);

		// The coroutine is started after SetActive(true), because enabling the object runs
		// OnEnable, which stops all coroutines on it.
		StartCoroutine(ShowAfterDelayCoroutine(delay));
	}

	protected virtual IEnumerator ShowAfterDelayCoroutine(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		Show();
	}

	public virtual void Show()
	{
		if (Showing) 
		{
			return;
		}

		// Toggling the object off and on runs OnDisable and OnEnable, which stop all coroutines on
		// it. This cancels a pending DelayDismissEnumerator when a dialog is shown again during
		// its pop-out animation.
		gameObject.SetActive(false);
		activeDialogControllers.Remove(this);
		activeDialogControllers.Add(this);
		
		Showing = true;
		Dismissing = false;
		canvasGroup.interactable = true;
		gameObject.SetActive(true);

		if (allowShowAudio)
		{
			SoundController.Instance.PlayAudioClip(showAudioClip, 1f);
		}
		
		// Reparenting under the shared container and making it the last sibling puts it on top.
		// The sort by sibling index then keeps it last in the active list.
		transform.SetParent(PrefabContainer.transform, false);

		
		transform.SetAsLastSibling();
		GameObjectUtility.ResetScaleAndRectTransform(gameObject);

		if (UsesUnderlay)
		{
			if (dialogUnderlay == null)
			{
				// The underlay is pulled out of the pool so it stays a permanent child of this
				// dialog. It is made the first sibling so it draws behind the dialog content, and
				// it is created only once per dialog.
				dialogUnderlay = GameObjectPool.Instance.Retrieve("DialogUnderlay");
				GameObjectPool.Instance.RemoveFromPool(dialogUnderlay);
				dialogUnderlay.transform.SetParent(transform, false);
				GameObjectUtility.ResetScaleAndRectTransform(dialogUnderlay);
				dialogUnderlay.transform.SetAsFirstSibling();
				((RectTransform)dialogUnderlay.transform).sizeDelta = new Vector2(4000, 4000);
			}
			dialogUnderlay.SetActive(true);
		}
		else if (dialogUnderlay != null)
		{
			dialogUnderlay.SetActive(false);
		}
		
		dialogAnimatorControllers = GetComponentsInChildren<DialogAnimatorController>();
		if (dialogAnimatorControllers != null)
		{
			foreach (DialogAnimatorController animatorController in dialogAnimatorControllers)
			{
				animatorController.PopIn();
			}
		}
		
		UpdateActiveDialogsEnableState();
	}
	
	public virtual void Dismiss()
	{
		// Only a dismissal already in progress blocks this. A dialog that is showing can be
		// dismissed, and a dialog that is dismissing can be shown again.
		if (Dismissing) 
		{
			return;
		}

		Showing = false;

		if (allowDismissAudio)
		{
			SoundController.Instance.PlayAudioClip(dismissAudioClip, 1f);
		}

		Dismissing = true;
		canvasGroup.interactable = false;
		dialogAnimatorControllers = GetComponentsInChildren<DialogAnimatorController>();
		// With no animators there is nothing to wait for, so the dialog is removed in the same
		// frame.
		if (dialogAnimatorControllers == null || dialogAnimatorControllers.Length <= 0)
		{
			ImmediateDismiss();
		}
		else
		{
			StartCoroutine(DelayDismissEnumerator());
		}
		activeDialogControllers.Remove(this);
		UpdateActiveDialogsEnableState();
	}

	private IEnumerator DelayDismissEnumerator()
	{
		foreach (DialogAnimatorController animatorController in dialogAnimatorControllers)
		{
			animatorController.PopOut();
		}
		
		bool animating = true;
		
		// Polls once per frame until no animator is both animating and active. Disabled animators
		// therefore do not hold up the dismissal.
		while (animating)
		{
			yield return null;

			animating = false;

			foreach (DialogAnimatorController animatorController in dialogAnimatorControllers)
			{
				if (animatorController.Animating && animatorController.isActiveAndEnabled)
				{
					animating = true;
					break;
				}
			}
		}
		
		ImmediateDismiss();
	}
	
	/// <summary>
	/// Also called by DismissAll, and for those dialogs it bypasses the Dismissing state and the
	/// animations.
	/// </summary>
	private void ImmediateDismiss()
	{
		if (UsesGameObjectPool)
		{
			GameObjectPool.Instance.Store(gameObject);
		}
		else
		{
			gameObject.SetActive(false);
		}
		
		activeDialogControllers.Remove(this);
		GameObjectUtility.ResetScaleAndRectTransform(gameObject);
		
		Showing = false;
		Dismissing = false;
		
		UpdateActiveDialogsEnableState();
	}
	
	public int CompareTo(DialogController other)
	{
		// Orders dialogs by their position among their siblings. List.Sort in
		// UpdateActiveDialogsEnableState uses this ordering.
		return transform.GetSiblingIndex().CompareTo(other.transform.GetSiblingIndex());
	}

	/// <summary>
	/// Walks from the top dialog downward. Non-hideable dialogs are always enabled and do not count
	/// toward the limit. Because maxActiveDialogs is int.MaxValue, every hideable dialog in the
	/// list is enabled too.
	/// </summary>
	private static void UpdateActiveDialogsEnableState()
	{
		activeDialogControllers.Sort();
		
		int totalActiveCount = activeDialogControllers.Count;
		int topMostActiveCount = 0;
		
		for (int dialogIndex = totalActiveCount - 1; dialogIndex >= 0; dialogIndex--)
		{
			DialogController dialogController = activeDialogControllers[dialogIndex];
			
			if (dialogController == null) continue;
			
			if (!dialogController.Hideable)
			{
				dialogController.gameObject.SetActive(true);
				continue;
			}
			
			bool dialogNotTooDeep = topMostActiveCount < maxActiveDialogs;
			
			dialogController.gameObject.SetActive(dialogNotTooDeep);
			
			if (dialogNotTooDeep)
			{
				topMostActiveCount++;
			}
		}
	}

	public virtual Dictionary<ResetPriority, VoidReset> PrioritizedResetFunctions()
	{
		Dictionary<ResetPriority, VoidReset> functions = new Dictionary<ResetPriority, VoidReset>();
		// Registers Reset at the FirstReset priority. Subclasses override Reset to clear their own
		// state.
		functions.Add(ResetPriority.FirstReset, Reset);
		return functions;
	}

	public virtual void Reset()
	{
	}
	
	protected virtual bool UsesUnderlay
	{
		get
		{
			return true;
		}
	}
	
	public virtual bool PersistsBetweenScenes
	{
		get
		{
			return false;
		}
	}
	
	public virtual bool UsesGameObjectPool
	{
		get
		{
			return true;
		}
	}
	
	protected virtual bool Hideable
	{
		get
		{
			return true;
		}
	}

	public static DialogController TopDialogController
	{
		get
		{
			// After the sort in UpdateActiveDialogsEnableState, the last element is the dialog
			// with the highest sibling index.
			return activeDialogControllers.LastElement();
		}
	}

	public static bool Contains<T>()
	{
		foreach (DialogController dialogController in activeDialogControllers)
		{
			if (dialogController is T)
			{
				return true;
			}
		}

		return false;
	}

	public static void DismissAll()
	{
		// The true argument includes inactive children, so pooled or hidden dialogs under the
		// canvas are reset as well.
		DialogController[] dialogControllers = PersistentCanvas.gameObject.GetComponentsInChildren<DialogController>(true);
		
		foreach (DialogController dialogController in dialogControllers)
		{
			if (!dialogController.PersistsBetweenScenes)
			{
				dialogController.ImmediateDismiss();
			}
		}
	}
	
	
	/// <summary>
	/// With no prefab name, the name is derived by dropping a trailing "Controller" from the type
	/// name. For example, SettingsDialogController becomes "SettingsDialog". A type name without
	/// that suffix leaves prefabName unchanged.
	/// </summary>
	public static T Get<T>(string prefabName = null)
	{
		if (string.IsNullOrEmpty(prefabName))
		{
			string typeName = typeof(T).Name;
			
			if (typeName.EndsWith("Controller"))
			{
				prefabName = typeName.Substring(0, typeName.Length - "Controller".Length);
			}
		}

		GameObject dialogObject = DialogsNotUsingPool.ValueForKey(prefabName);
		
		if (dialogObject == null)
		{
			dialogObject = GameObjectPool.Instance.Retrieve(prefabName);
		}
		
		T dialogInstance = dialogObject.GetComponent<T>();

		
		// T is unconstrained, so the cast goes through object. A non-pooled dialog is detached
		// from the pool and cached the first time it is fetched.
		if (dialogInstance is DialogController && !((DialogController)(object)dialogInstance).UsesGameObjectPool)
		{
			GameObjectPool.Instance.RemoveFromPool(dialogObject);
			DialogsNotUsingPool[prefabName] = dialogObject;
		}

		return dialogInstance;
	}
	
	public static Canvas PersistentCanvas
	{
		get
		{
			if (_persistentCanvas == null)
			{
				// Created lazily on first access and marked DontDestroyOnLoad, so a single canvas
				// serves every scene.
				GameObject persistentCanvas = UnityEngine.Object.Instantiate(ResManager.instance.loadAsset<UnityEngine.Object>(PersistentCanvasPath, 0)) as GameObject;
				_persistentCanvas = persistentCanvas.GetComponent<Canvas>();
				GameObject.DontDestroyOnLoad(persistentCanvas);
			}
			
			return _persistentCanvas;
		}
	}
	
	static GameObject PrefabContainer
	{
		get
		{
			if (_prefabContainer == null)
			{
				GameObject persistentCanvas = PersistentCanvas.gameObject;
				_prefabContainer = persistentCanvas.transform.Find("PrefabContainer").gameObject;
				((RectTransform)_prefabContainer.transform).sizeDelta = ((RectTransform)persistentCanvas.transform).sizeDelta;
			}
			
			return _prefabContainer;
		}
	}

	public static CameraEffectsController CameraEffectsController
	{
		get
		{
			if (_cameraEffectsController == null)
			{
				_cameraEffectsController = PersistentCanvas.GetComponent<CameraEffectsController>();
			}
			
			return _cameraEffectsController;
		}
	}
	
	public static GameObject LoadingIndicator
	{
		get
		{
			if (_loadingIndicator == null)
			{
				_loadingIndicator = PrefabContainer.gameObject.transform.Find("Loading").gameObject;
			}
			
			return _loadingIndicator;
		}
	}
	
	/// <summary>
	/// Calls nest. Two ShowLoading calls followed by one HideLoading leave the count at 1, and the
	/// indicator stays visible. It also moves to the last sibling so it draws above open dialogs.
	/// </summary>
	public static void ShowLoading()
	{
		mLoadingCount++;
		
		// This is false only when the count was negative beforehand, meaning HideLoading had been
		// called more times than ShowLoading.
		if (mLoadingCount > 0)
		{
			LoadingIndicator.SetActive(true);
		}
		
		LoadingIndicator.transform.SetAsLastSibling();
	}

	public static void HideLoading()
	{
		mLoadingCount--;
		
		// The indicator hides only when the count reaches exactly zero, not when it goes below
		// zero.
		if (mLoadingCount == 0)
		{
			LoadingIndicator.SetActive(false);
		}
	}

	public static Vector2 ScreenSizeDelta
	{
		get
		{
			return (PersistentCanvas.transform as RectTransform).sizeDelta;
		}
	}

	public static bool DialogOfTypeActive<T>()
	{
		// Same test as Contains<T>. Dialogs in their pop-out animation have already left the list
		// and are not matched.
		foreach (DialogController dialogController in activeDialogControllers)
		{
			if (dialogController is T)
			{
				return true;
			}
		}

		return false;
	}
}
