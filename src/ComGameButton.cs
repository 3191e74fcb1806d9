/*
 * Sets a pooled game button's skin to one of three colours. changeSkin looks up the normal,
 * pressed and disabled sprite names for the skin and switches the button to sprite-swap
 * transitions. createButton takes a button from the pool, applies skin and label, and binds an
 * optional click handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComGameButton : ComponentBase {
	public enum BTN_SKIN {
		GREEN,RED,BLUE
	}
	public GameButton button;
	public Image skinImg;
	public Image labelBg;

	

	// Use this for initialization
	void Start () {
	
	}

	public void changeSkin(BTN_SKIN skin) {
		string skinname;
		// highlighted stays null, so the button keeps whatever highlighted sprite it already had.
		string highlighted = null;
		string pressed;
		string disabled;
		switch (skin) {
		case BTN_SKIN.BLUE:{
			skinname="btn_blue";
			pressed="btn_blue_light";
			disabled="btn_disable";
		}
			break;
		case BTN_SKIN.GREEN:
			skinname="btn_green";
			pressed="btn_green_light";
			disabled="btn_disable";
			break;
		case BTN_SKIN.RED:
			skinname="btn_red";
			pressed="btn_red_light";
			disabled="btn_disable";
			break;
		// Any other value falls back to the green sprites.
		default:
			skinname="btn_green";
			pressed="btn_green_light";
			disabled="btn_disable";
			break;
		}

		button.transition = Selectable.Transition.SpriteSwap;
		IconMgr.setIconInImage(skinImg,skinname,false,false);
		skinImg.type = Image.Type.Sliced;
		skinImg.raycastTarget = false;

		// SpriteState is a struct, so it is edited on a copy and assigned back.
		SpriteState st = button.spriteState;
		if(highlighted!=null) {
			st.highlightedSprite = AllPrefabs.inst.getAsset<Sprite>(highlighted);
		}
		if(pressed!=null) {
			st.pressedSprite = AllPrefabs.inst.getAsset<Sprite>(pressed);
		}
		if(disabled!=null) {
			st.disabledSprite = AllPrefabs.inst.getAsset<Sprite>(disabled);
		}
		button.spriteState = st;
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
	
	}

	public static ComGameButton createButton(BTN_SKIN skin,string label,EventTriggerListenerCore<GameObject>.VoidDelegate onClick=null) {
		GameObject obj = GameObjectPool.Instance.Retrieve("ComGameButton", null, null);
		ComGameButton btn = obj.GetComponent<ComGameButton>();
		btn.changeSkin(skin);
		ViewMgr.setButtonLabel(btn.button,label);

		if(onClick!=null) {
			// The handler is bound to the button's root object.
			EventTriggerListener.Get(obj).onClick= onClick;
		}
		return btn;
	}
}
