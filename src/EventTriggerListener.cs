/*
 * Attaches a listener component that forwards Unity UI pointer and selection events to assignable
 * delegates, handing back the original target. Get chooses a concrete subclass from the target's
 * runtime type and reuses an existing component. Click and down callbacks are gated by a loading
 * counter and the tutorial model.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class EventTriggerListenerCore<T> : MonoBehaviour,
	IPointerClickHandler, IEventSystemHandler, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IPointerUpHandler, ISelectHandler, IUpdateSelectedHandler {

	public delegate void VoidDelegate (T go);

	public VoidDelegate onClick;
	public VoidDelegate onDown;
	public VoidDelegate onEnter;
	public VoidDelegate onExit;
	public VoidDelegate onUp;
	public VoidDelegate onSelect;
	public VoidDelegate onUpdateSelect;

	/// <summary>
	/// Set by Get. Every delegate receives it instead of the event data.
	/// </summary>
	private T _target;
	private string _tutorialKey;

	/// <summary>
	/// Refreshes from ComTutorialName only while the tutorial is on. Otherwise it returns the last
	/// cached value, or null if it was never refreshed.
	/// </summary>
	private string tutorialKey {
		get {
			ModelTutorial model = GameUser.inst.modelTutorial;
			if(model != null && model.isOn) {
				ComTutorialName com = gameObject.GetComponent<ComTutorialName>();
				
				_tutorialKey = (com != null) ? com.uName : string.Empty;
			}
			return _tutorialKey;
		}
	}

	static public EventTriggerListenerCore<T> Get (T target) {

		EventTriggerListenerCore<T> listener = null;
		
		// Each supported type maps to its own subclass. For a ComTabButton, the component lives on
		// its tabButton's GameObject.
		if(target is GameObject){

			var go = (target as GameObject);
			listener = CreateComponentIfNecessary<EventTriggerListenerForGameObject>(go);
		}
		else if(target is Button){

			var go = (target as Button).gameObject;
			listener = CreateComponentIfNecessary<EventTriggerListenerForButton>(go);
		}
		else if(target is ComTabButton){
			
			var go = (target as ComTabButton).tabButton.gameObject;
			listener = CreateComponentIfNecessary<EventTriggerListenerForComTabButton>(go);
		}
		else {
			
			throw new UnityException("Unknown type: " + target.GetType());
		}
	
		// Reassigned on each call, so the latest Get call sets the target.
		listener._target = target;
		
		return listener;
	}

	/// <summary>
	/// Adds L only when go has none, so repeated Get calls reuse one listener.
	/// </summary>
	static EventTriggerListenerCore<T> CreateComponentIfNecessary<L>( GameObject go ){
		
		var listener = go.GetComponent(typeof(L)) as EventTriggerListenerCore<T>;
		
		if (listener == null)
			listener = go.AddComponent(typeof(L)) as EventTriggerListenerCore<T>;
		
		return listener;
	}

	bool canClick(){
		
		if(ViewMgr.loadingCount > 0) return false;
		
		bool bRet = true;
		ModelTutorial model = GameUser.inst.modelTutorial;
		if(model != null && model.isOn) {
			bRet = model.canClick(tutorialKey);
		}
		
		return bRet;
	}

	public void OnPointerClick(PointerEventData eventData) {
		// Fires before the gate check, so blocked clicks still raise it.
		AudioManager.inst.onAudioEvent(100, base.gameObject.name);
		if(canClick() && onClick != null) {
			// Read before onClick runs, so the tutorial event gets the key from before the handler
			// acted.
			string tKey = this.tutorialKey;
			onClick(_target);
			ModelTutorial.onGameEvent(100, tKey);
		}
	}

	public void OnPointerDown (PointerEventData eventData) {
		if(canClick() && onDown != null) {
			onDown(_target);
		}
	}

	/// <summary>
	/// Enter, exit, up and select are not gated by canClick.
	/// </summary>
	public void OnPointerEnter(PointerEventData eventData) {
		if(onEnter != null) {
			onEnter(_target);
		}
	}

	public void OnPointerExit(PointerEventData eventData) {
		if(onExit != null) {
			onExit(_target);
		}
	}

	public void OnPointerUp(PointerEventData eventData) {
		if(onUp != null) {
			onUp(_target);
		}
	}

	public void OnSelect (BaseEventData eventData) {
		if(onSelect != null) {
			onSelect(_target);
		}
	}

	public void OnUpdateSelected (BaseEventData eventData) {
		if(onUpdateSelect != null) {
			onUpdateSelect(_target);
		}
	}

}

class EventTriggerListenerForGameObject : EventTriggerListenerCore<GameObject> { }
class EventTriggerListenerForButton : EventTriggerListenerCore<Button> { }
class EventTriggerListenerForComTabButton : EventTriggerListenerCore<ComTabButton> { }

public class EventTriggerListener {
	static public EventTriggerListenerCore<T> Get<T> ( T target ) {
		return EventTriggerListenerCore<T>.Get(target);
	}
}
