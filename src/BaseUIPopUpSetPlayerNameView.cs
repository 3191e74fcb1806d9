/*
 * Base view for the UIPopUpSetPlayerName prefab. OnCreated caches the title, input field, button
 * and description found under bg, sends the button's clicks to the inherited OnButtonClick, and
 * sets both texts to the same placeholder prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUIPopUpSetPlayerNameView : ViewBase 
{
	protected Text mTitle;
	protected InputField mInputField;
	protected Button mButton;
	protected Text mDescTxt;

	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UIPopUpSetPlayerName");
	}

	protected override void OnCreated()
	{
		base.OnCreated();
		var root = this.transform;
		if(root == ViewMgr.root.transform)
			return;
		mTitle = BaseTools.FindProperty<Text>(root, "bg/title");
		mTitle.text = "Please Enter a name";
		mInputField = BaseTools.FindProperty<InputField>(root, "bg/InputField");
		mButton = BaseTools.FindProperty<Button>(root, "bg/Button");
		EventTriggerListener.Get(mButton.gameObject).onClick = OnButtonClick;
		mDescTxt = BaseTools.FindProperty<Text>(root, "bg/descTxt");
		mDescTxt.text = "Please Enter a name";
	}

}
