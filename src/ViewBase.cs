/*
 * Base class for UI views, giving them lifecycle hooks and dialog effects. Awake gives each
 * instance an id from a static counter and calls OnCreated, and Start calls OnStarted. The static
 * Internal* methods let other classes in the assembly call the protected open, close and effect
 * hooks, and InternalClosed also disposes of the scheduler proxy. The appear and disappear effects
 * play every DialogAnimatorController child and call back after the longest remaining animation.
 * Views whose type implements IBackground get a background overlay added on demand.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class ViewBase : MonoBehaviour
{
	private Scheduler.Proxy mScheduler;
	protected bool Started = false;

	public Scheduler.Proxy scheduler
	{
		get
		{
			// The proxy is created lazily. InternalClosed destroys it and sets it to null, so
			// reading this after a close creates a fresh proxy.
			if (this.mScheduler == null)
			{
				this.mScheduler = new Scheduler.Proxy();
			}
			return this.mScheduler;
		}
	}

	private Dictionary<Canvas, int> mUICanvans = new Dictionary<Canvas, int>();

	private static int _viewIdCount = 0;
	private int _viewId;

	void Awake()
	{
		// Pre-increment makes ids start at 1, and the counter is shared by all views.
		this._viewId = ++ViewBase._viewIdCount;
		OnCreated();
	}

	private void Start()
	{
		OnStarted();
		// Started becomes true only after OnStarted returns, so it is still false while OnStarted
		// runs.
		Started = true;
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	private void OnDestroy()
	{
	}

	protected virtual void OnCreated()
	{
	}

	protected virtual void OnStarted()
	{
	}

	protected virtual void OnOpened()
	{
	}

	protected virtual void OnClosed()
	{
	}

	protected void SetBackgroundOverlay(string assetName)
	{
		ComBackgroundOverlay overlay = this.CreateBackgroundOverlayIfNecessary();
		if (overlay != null)
		{
			overlay.SetBackgroundImage(assetName);
		}
	}

	protected void forceCloseOverlay(float delay = 0f)
	{
		ComBackgroundOverlay overlay = this.GetComponentInChildren<ComBackgroundOverlay>();
		if (overlay != null)
		{
			overlay.forceClose(delay);
		}
	}

	protected virtual void OnAppearEffect(Action effectEndCallBack)
	{
		// Appearing makes sure an IBackground view has its overlay before popping in, while
		// disappearing never creates one.
		this.CreateBackgroundOverlayIfNecessary();
		float waitTime = 0f;
		var effects = this.GetComponentsInChildren<DialogAnimatorController>();
		if (effects != null)
		{
			foreach (var effect in effects)
			{
				effect.Enable();
				effect.PopIn();
				// The delay is the longest remaining time. For example, children with 0.3 and 0.5
				// seconds left give a 0.5 second wait, and with no controllers the callback is
				// scheduled at 0.
				waitTime = Mathf.Max(waitTime, effect.AnimationRemainingTime);
			}
		}
		if (effectEndCallBack != null)
		{
			RpcProxyDelegator.getInst().delayCall(waitTime, effectEndCallBack);
		}
	}

	protected virtual void OnDisappearEffect(Action effectEndCallBack)
	{
		float waitTime = 0f;
		var effects = this.GetComponentsInChildren<DialogAnimatorController>();
		if (effects != null)
		{
			foreach (var effect in effects)
			{
				effect.Enable();
				effect.PopOut();
				waitTime = Mathf.Max(waitTime, effect.AnimationRemainingTime);
			}
		}
		if (effectEndCallBack != null)
		{
			RpcProxyDelegator.getInst().delayCall(waitTime, effectEndCallBack);
		}
	}

	private ComBackgroundOverlay CreateBackgroundOverlayIfNecessary()
	{
		ComBackgroundOverlay overlay = this.GetComponentInChildren<ComBackgroundOverlay>();
		if (overlay == null)
		{
			// The check uses the runtime type, so for views without IBackground this returns null
			// and SetBackgroundOverlay does nothing.
			if (typeof(IBackground).IsAssignableFrom(this.GetType()))
			{
				overlay = ViewMgr.addComponentToContainer<ComBackgroundOverlay>(this.gameObject.transform, "ComBackgroundOverlay");
				// Making it the first sibling places the overlay ahead of the view's other
				// children in the hierarchy order, so it draws behind them.
				overlay.transform.SetAsFirstSibling();
			}
		}
		return overlay;
	}

	protected virtual void OnButtonClick(GameObject go)
	{
	}

	protected virtual void OnListViewInit(UIListView listView, UIListViewCell cell, object data)
	{
	}

	protected virtual void OnListViewClick(UIListView listView, UIListViewCell cell, GameObject target)
	{
	}

	protected virtual void OnListViewSelected(UIListView listView, int dataIndex)
	{
	}

	protected virtual void OnListViewDeselected(UIListView listView, int dataIndex)
	{
	}

	internal virtual GameObject GetViewPrefab()
	{
		return null;
	}

	internal static void InternalOpened(ViewBase view)
	{
		view.OnOpened();
	}

	internal static void InternalAppearEffect(ViewBase view, Action effectEndCallBack)
	{
		view.OnAppearEffect(effectEndCallBack);
	}

	internal static void InternalClosed(ViewBase view)
	{
		view.OnClosed();

		// The field is read directly, not through the property, so closing never creates a proxy
		// just to destroy it.
		if (view.mScheduler != null)
		{
			view.mScheduler.Destroy();
			view.mScheduler = null;
		}
	}

	internal static void InternalDisappearEffect(ViewBase view, Action effectEndCallBack)
	{
		view.OnDisappearEffect(effectEndCallBack);
	}
}
