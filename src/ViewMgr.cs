/*
 * Keeps a static registry of open UI views under a root canvas found by name, placing each view
 * into a normal, forward, loading or tip layer chosen by its type and interfaces. Open reuses an
 * open view of the same type or instantiates one, then brings it to the front. It also tracks the
 * view in a backwards queue and a unique-layer stack when it implements those interfaces. Close
 * undoes this after an optional disappear effect, pooling or destroying the object. A mask behind
 * modal views, a block layer for highlighted transforms and a loading counter also live here.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using DG.Tweening;


/**
 * 用户界面管理类
 * */
public static class ViewMgr
{
	public delegate void OnViewChange();
	
	/// <summary>
	/// Null means not yet initialized; the root, rootCanvas and uiCamera getters call initRoot
	/// lazily.
	/// </summary>
	private static GameObject mRoot = null;
	//panels in root
	private static GameObject mTagNormal;
	private static GameObject mTagForward;
	private static GameObject mTagMask;
	private static GameObject mTagLoading;
	private static GameObject mTagBlock;
	private static GameObject mTagBlockMask;
	public static GameObject mTagTip;
	public static GameObject mTagFlyLayer;

	private class View {
		public ViewBase view;
		public View (ViewBase _view) {
			view = _view;
		}
	}
	/// <summary>
	/// Open views in opening order; lookups scan from the end, so the newest view of a type is
	/// found first.
	/// </summary>
	private static List<View> mViews = new List<View>();
	private static int mMaxOrder = 0;
	/// <summary>
	/// Stack of open IUniqueLayer views; the view below gets onDisappear when a new one opens, and
	/// onAppear again when the top one closes.
	/// </summary>
	private static List<View> _uniques = new List<View>();
	/// <summary>
	/// IBackwards views ordered by latest open; BackwardsPop takes the last one.
	/// </summary>
	private static List<View> mBackwardsQueue = new List<View>();
	/// <summary>
	/// Nesting count for showLoading and hideLoading; while it is above zero, blockButtons and
	/// enableButtons leave the loading layer untouched.
	/// </summary>
	private static int mLoadingCount = 0;
	public static int loadingCount { 
		get {
			return mLoadingCount;
		}
	}
	
	
	/// <summary>
	/// Does its work only while mRoot is null. If no GameObject named "UI" exists, mRoot stays
	/// null, so the registries are cleared again on the next call.
	/// </summary>
	public static void initRoot() {
		if (mRoot == null) {
			
			mLoadingCount = 0;
			
			GameObject staticUIRoot=GameObject.Find("UI");
			if(staticUIRoot!=null){
				mTagNormal = staticUIRoot.transform.Find("Normal").gameObject;
				mTagForward = staticUIRoot.transform.Find("Forward").gameObject;
				mTagMask = staticUIRoot.transform.Find("Forward/Mask").gameObject;
				mTagLoading = staticUIRoot.transform.Find("Loading").gameObject;
				mTagBlock = staticUIRoot.transform.Find("Block").gameObject;
				mTagBlockMask = staticUIRoot.transform.Find("Block/Mask").gameObject;
				mTagTip = staticUIRoot.transform.Find("Tip").gameObject;
				mTagFlyLayer = staticUIRoot.transform.Find("Fly").gameObject;
				mTagFlyLayer.AddComponent<ComFlyLayer>();

				mRoot=staticUIRoot;
				// mRoot is assigned on the line above, so this root getter does not re-enter
				// initRoot.
				mRootCanavas = root.GetComponent<Canvas>();
				mUICamera = mRootCanavas.worldCamera;
				EventTriggerListener.Get(mTagMask).onClick = onClickMask;
				EventTriggerListener.Get(mTagBlockMask).onClick = onClickMask;
			}
			
			
			onViewChange = null;
			mViews.Clear ();
			mBackwardsQueue.Clear();
			_uniques.Clear ();
			mMaxOrder = 0;
			mLoadingCount = 0;
		}
	}

	private static void onClickMask(GameObject go) {
		if (go == mTagMask && mTagMask.activeSelf) {
			// Clicks on the mask act only on the last child of the Forward layer, which
			// updateMaskChildIndex keeps directly above the mask; the matching IModalless view
			// gets onMaskClick.
			GameObject topMostGo = mTagMask.transform.parent.GetChild(mTagMask.transform.parent.childCount-1).gameObject;
			if (topMostGo != null) {
				for (int i=mViews.Count-1; i>=0; --i) {
					View view=mViews[i];
					if (view.view.gameObject == topMostGo) {
						if (view.view is IModalless) {
							(view.view as IModalless).onMaskClick ();
						}
						break;
					}
				}
			}
		}
		else if (go == mTagBlockMask && mTagBlockMask.activeSelf) {
			if (_onHighLightMaskClick != null) {
				_onHighLightMaskClick();
			}
		}
	}

	public static void Init()
	{

	}
	
	public static GameObject root {
		get {
			if (mRoot == null)
			{
				initRoot();
			}
			return mRoot;
		}
	}

	public static int ScreenWidth {
		get {
			// Converts camera pixels to canvas units: 1920 pixels at scale factor 1.5 gives 1280.
			return (int)(uiCamera.pixelWidth / rootCanvas.scaleFactor);
		}
	}
	
	public static int ScreenHeight {
		get {
			return (int)(uiCamera.pixelHeight / rootCanvas.scaleFactor);
		}
	}
	
	private static Canvas mRootCanavas;
	public static Canvas rootCanvas {
		get {
			initRoot();
			return mRootCanavas;
		}
		set {
			if (mRootCanavas==value) {
				return ;
			}
			mRootCanavas = value;
		}
	}
	
	private static Camera mUICamera;
	public static Camera uiCamera {
		get {
			initRoot();
			return mUICamera;
		}
	}


	public static void showLoading() {
		mLoadingCount ++;
		// Nested calls open the loading view only once, since later calls find it already open.
		if (mLoadingCount > 0 && Get<UIShowLoading>() == null) {
			Open<UIShowLoading>();
		}
	}

	public static void hideLoading() {
		mLoadingCount --;
		// The view closes only when the count returns exactly to zero, so each showLoading needs
		// one matching hideLoading.
		if (mLoadingCount == 0) {
			Close<UIShowLoading>();
		}
	}

	public static void showBlock(List<Transform> highLights, System.Action maskClickCallback) {
		foreach (Transform t in highLights) {
			showBlock(t);
		}
		_onHighLightMaskClick = maskClickCallback;
	}

	public static void showBlock(List<Transform> highLights) {
		foreach (Transform t in highLights) {
			showBlock(t);
		}
	}

	public static void showBlock(Transform highLight, System.Action maskClickCallback) {
		_onHighLightMaskClick = maskClickCallback;
		showBlock(highLight);
	}

	public static void showBlock(Transform highLight) {
		// Records the original parent so hideBlock can put each transform back; adding the same
		// transform twice throws, because Dictionary.Add rejects duplicate keys.
		_highLight.Add(highLight, highLight.parent);
		highLight.SetParent(mTagBlock.transform);
		BaseTools.SetActive(mTagBlockMask, true);
	}

	public static void hideBlock() {
		foreach (KeyValuePair<Transform, Transform> kv in _highLight) {
			kv.Key.SetParent(kv.Value);
		}
		_highLight.Clear();
		_onHighLightMaskClick = null;
		BaseTools.SetActive(mTagBlockMask, false);
	}
	
	public static T Open<T>(System.Action openedCallBack = null, bool showAppearEffect = true) where T : ViewBase
	{
		if(ViewMgr.root == null)
			return null;

		View view;
		int index;
		T t = Get<T>(out view, out index);
		Type type=typeof(T);
		String uiPfbName=type.FullName;

		if (t == null)
		{
			GameObject parent;
			// UITutorial goes to the tip layer, IForward views to forward, UIShowLoading and its
			// subclasses to loading, and all others to normal.
			if (typeof(T) == typeof(UITutorial)) {
				parent=mTagTip;
			} else if (typeof(IForward).IsAssignableFrom (typeof(T))) {
				parent=mTagForward;
			} else if (typeof(UIShowLoading).IsAssignableFrom (typeof(T))) {
				parent=mTagLoading;
			} else {
				parent=mTagNormal;
			}

			bool needPoolable=typeof(IPoolable).IsAssignableFrom(typeof(T));
			// The prefab is loaded by the type's full name; the component is added if the prefab
			// lacks it.
			GameObject newGo=BaseTools.UIAddChild(parent, uiPfbName,needPoolable);

			t=newGo.GetComponent<T>();

			if(t==null){
				t=newGo.AddComponent<T>();
			}

			view = new View(t);
			mViews.Add(view);
			ViewBase.InternalOpened(view.view);
		}

		GameObject layer =(t is IForward) ? mTagForward : mTagNormal;
		// Moves the view to the last sibling slot of its layer so it draws on top; an already open
		// view is raised again.
		view.view.transform.SetSiblingIndex(layer.transform.childCount-1);

		if (view.view is IBackwards) {
			// Removing and then adding moves a reopened view to the end of the queue instead of
			// listing it twice.
			mBackwardsQueue.Remove(view);
			mBackwardsQueue.Add(view);
		}

		if (onViewChange != null)
		{
			onViewChange();
		}

		// Runs after the appear effect, or at once without one. It hides the previous unique view,
		// pushes this one if it is absent and calls its onAppear. Then it runs the caller's
		// callback and sends EVENT_UI_POP_DONE with the view's type name.
		Action appearEndAction=delegate() {
			if (view.view is IUniqueLayer) {
				if (_uniques.Count > 0) {
					(_uniques.LastElement().view as IUniqueLayer).onDisappear();
				}
				if (_uniques.IndexOf(view)==-1) {
					_uniques.Add(view);
				}
				(view.view as IUniqueLayer).onAppear();
			}
			if(openedCallBack!=null){
				openedCallBack();
			}
			GameEventListener.inst.dispatchEvent(EventEx.EVENT_UI_POP_DONE, view.view.GetType().FullName);
		};

		if (showAppearEffect) {
			ViewBase.InternalAppearEffect(view.view, appearEndAction);
		}
		else {
			appearEndAction();
		}

		if (t is IModalless) {
			BaseTools.SetActive(mTagMask, true);
			updateMaskChildIndex();
		}
		return t;
	}
	
	public static void updateMaskChildIndex() {
		if (mTagMask.activeSelf) {
			// Moving to index 0 and then to childCount - 2 leaves the mask just under the last
			// child: children A, Mask, B, C become Mask, A, B, C and then A, B, Mask, C.
			mTagMask.transform.SetSiblingIndex(0);
			mTagMask.transform.SetSiblingIndex(mTagMask.transform.parent.childCount-2);
		}		

	}

	public static bool ExistPopUp() {
		// Compared with 1 because the mask is a permanent child of the Forward layer.
		return (mTagForward.transform.childCount > 1);
	}
	
	public static bool ExistBackwards() {
		return mBackwardsQueue.Count > 0;
	}

	public static void BackwardsPop() {
		// Needs a non-empty queue (see ExistBackwards); on an empty one the index is -1 and
		// RemoveAt throws.
		View v = mBackwardsQueue[mBackwardsQueue.Count - 1];
		mBackwardsQueue.RemoveAt(mBackwardsQueue.Count - 1);
		(v.view as IBackwards).Backwards();
	}

	public static void Close<T>(System.Action closedCallBack = null, bool showDisappearEffect = true) where T : ViewBase
	{
		View view;
		int index;
		T t = Get<T>(out view, out index);
		if (t != null) {
			Close(view, closedCallBack, showDisappearEffect);
		}
	}
	
	
	/// <summary>
	/// Closes the newest view first. With effects off, each close runs at once and removes its
	/// view, so the loop ends. With effects on, mViews does not shrink until each effect finishes,
	/// so the loop works on a copy of the list.
	/// </summary>
	public static void CloseAll(bool showDisappearEffect = false)
	{
		List<View> views = new List<View>(mViews);
		for (int i=views.Count-1; i>=0; --i) {
			Close(views[i], null, showDisappearEffect);
		}
	}



	private static void Close(View view, System.Action closedCallBack, bool showDisappearEffect) {

		IUniqueLayer preView;
		if (view.view is IUniqueLayer) {
			preView=(view.view as IUniqueLayer);
			
			// Closing the top unique view re-shows the one below right away, before the disappear
			// effect; closing a lower one only drops it from the stack.
			if (_uniques.LastElement() == view) {
				_uniques.Remove(view);
				if (_uniques.Count > 0) {
					(_uniques.LastElement().view as IUniqueLayer).onAppear();
					GameEventListener.inst.dispatchEvent(EventEx.EVENT_UI_POP_DONE, _uniques.LastElement().view.GetType().FullName);
				}
			}
			else
			{
				_uniques.Remove(view);
			}
		}
		

		// Runs after the disappear effect or at once. It removes the view from the queues and list
		// and pools or destroys its object. Then it notifies listeners, runs the callback, updates
		// the mask and re-enables input.
		Action disappearEndAction=delegate() {
			// Returns early if Unity has already destroyed the view or its object.
			if (view.view == null || view.view.gameObject == null)
				return;
			
			bool modalless = false;
			if (view.view is IModalless) {
				modalless = true;
			}
			
			if (view.view is IBackwards) {
				for (int i=mBackwardsQueue.Count-1; i>=0; --i) {
					View v=mBackwardsQueue[i];
					if (v.view == view.view) {
						mBackwardsQueue.Remove(v);
						break;
					}
				}
			}
			
			if (view.view is IUniqueLayer) {
				(view.view as IUniqueLayer).onDisappear();
			}
			
			mViews.Remove(view);
			
			ViewBase.InternalClosed(view.view);
			
			if(view.view is IPoolable){
				
				MonoBehaviorSingleton<GameObjectPool>.Instance.Store(view.view.gameObject);
			}
			else{
				// Detaching before Destroy takes the object out of its layer at once, because
				// Destroy only takes effect at the end of the frame; childCount checks such as
				// ExistPopUp see the change right away.
				view.view.gameObject.transform.SetParent(null);
				GameObject.Destroy(view.view.gameObject);
			}
			
			
			if (onViewChange != null)
			{
				onViewChange();
			}
			if (closedCallBack != null) {
				closedCallBack();
				closedCallBack = null;
			}
			
			//mask
			if (modalless) {
				// The mask stays on while any other IModalless view remains open.
				if (!contain<IModalless>()){
					BaseTools.SetActive(mTagMask, false);
				}
				updateMaskChildIndex();
			}
			
			
			//send popup event
			if (view.view is IForward) {
				GameEventListener.inst.dispatchEvent(EventEx.EVENT_UI_POP);
			}
			
			
			enableButtons();
		};

		// The loading layer catches input from here until disappearEndAction calls enableButtons;
		// both do nothing while the loading count is above zero, leaving that layer to showLoading
		// and hideLoading.
		blockButtons();
		if (!showDisappearEffect) {
			disappearEndAction();
		}
		else {
			ViewBase.InternalDisappearEffect(view.view, disappearEndAction);
		}
	}

	static void blockButtons () {
		if (mLoadingCount > 0) {
			return;
		}
		mTagLoading.SetActive(true);
		// Shows the loading layer without its icon, so it only catches input.
		mTagLoading.transform.Find("icon").gameObject.SetActive(false);
	}

	static void enableButtons() {
		if (mLoadingCount > 0) {
			return;
		}
		mTagLoading.SetActive(false);
		mTagLoading.transform.Find("icon").gameObject.SetActive(true);
	}

	public static void Replace<T, U>(System.Action effectEndCallBack = null, bool showEffect = true)
		where T : ViewBase
		where U : ViewBase
	{
		// U opens from T's close callback, so only after T's disappear effect; if no T is open,
		// the callback never runs and U is not opened.
		Close<T>(delegate(){
			Open<U>(effectEndCallBack, showEffect);
		}, showEffect);
	}

	public static void Toggle<T>(bool showEffect = true) where T : ViewBase
	{
		if (Exist<T>())
		{
			ViewMgr.Close<T>(null, showEffect);
		}
		else
		{
			ViewMgr.Open<T>(null, showEffect);
		}
	}
	
	public static bool Exist<T>() where T : ViewBase
	{
		View view;
		int index;
		T t = Get<T>(out view, out index);
		return (t != null);
	}
	
	public static T Get<T>() where T : ViewBase
	{
		View view;
		int index;
		return Get<T>(out view, out index);
	}
	
	private static T Get<T>(out View view, out int index) where T : ViewBase
	{
		T t = null;
		view = null;
		index = 0;
		
		Type type = typeof(T);
		for (int i=mViews.Count-1; i>=0; --i) {
			View v = mViews[i];
			// Matches the exact type, so a subclass of T is not found, unlike contain, which uses
			// IsAssignableFrom.
			if (v.view.GetType() == type) {
				view = v;
				index = i;
				t = v.view as T;
				break;
			}
		}
		return t;
	}
	
	public static bool contain<T>() {
		Type type=typeof(T);
		for (int i=mViews.Count-1; i>=0; --i) {
			View v=mViews[i];
			
			if(type.IsAssignableFrom(v.view.GetType())){
				return true;
			}
		}
		
		return false;
	}

	public static void setButtonLabel(Button button, string label) {
		// Expects a child named "Text" with a Text component; otherwise the label is left
		// unchanged.
		Transform textT=button.transform.Find("Text");
		if(textT!=null){
			Text labelText=textT.GetComponent<UnityEngine.UI.Text>();
			if(labelText!=null){
				labelText.text=label;
			}
		}
	}

	public static void setButtonEnabled(Button button, bool enabled) {
		button.interactable =enabled;
		EventTriggerListener.Get(button.gameObject).enabled=enabled;
	}

	public static void showNormalTip(string title, string desc, GameObject target, int position = ComTip.POS_UP) {
		ComTip.initTip(mTagTip, target, title, desc, position);
	}

	public static T addComponentToContainer<T>(Transform container, Rect bounds) where T: ComponentBase {
		T component = addComponentToContainer<T>(container, bounds.position);
		// Positions the component first, then sizes it from the rect.
		component.gameObject.GetComponent<RectTransform>().sizeDelta = bounds.size;
		return component;
	}

	public static T addComponentToContainer<T>(Transform container, Vector2 position) where T: ComponentBase {
		T component= addComponentToContainer<T>(container);
		component.gameObject.GetComponent<RectTransform>().anchoredPosition = position;
		return component;
	}

	public static T addComponentToContainer<T>(string componentName, Transform container) where T: ComponentBase {
		GameObject prefab = AllPrefabs.inst.instantiateGameObject(componentName);
		T component = prefab.GetComponent<T>();
		prefab.transform.SetParent(container, false);
		return component;
	}
	
	public static T addComponentToContainer<T>(Transform container, string asset=null) where T: ComponentBase {
		if(asset==null){
			// Without an asset name, the prefab is looked up by T's type name.
			asset=typeof(T).ToString();
		}
		GameObject prefab = AllPrefabs.inst.instantiateGameObject(asset);
		T component = prefab.GetComponent<T>();
		prefab.transform.SetParent(container, false);
		return component;
	}


	public static void createFlyItem(List<VALRARIX.BeanReward> rewards, Vector3 from) {
		ComFlyLayer flyLayer = mTagFlyLayer.GetComponent<ComFlyLayer>();

		flyLayer.createFlyItem(rewards, from);
	}
	public static void createFlyItem(List<VALRARIX.BeanReward> rewards, GameObject from) {
		GameEventListener.inst.dispatchEvent(114);
		ComFlyLayer flyLayer = mTagFlyLayer.GetComponent<ComFlyLayer>();

		flyLayer.createFlyItem(rewards, from);
	}

	public static int GetFlyItemOwn(int type) {
		ComFlyLayer flyLayer = mTagFlyLayer.GetComponent<ComFlyLayer>();
		// Returns 0 when the fly layer has no ComFlyLayer.
		if (flyLayer != null) {
			return flyLayer.GetFlyItemOwn (type);
		}
		return 0;
	}

	public static OnViewChange onViewChange = null;
	private static Action _onHighLightMaskClick = null;
	/// <summary>
	/// Maps each highlighted transform to the parent it had before showBlock moved it.
	/// </summary>
	private static Dictionary<Transform, Transform> _highLight = new Dictionary<Transform, Transform>();
}
