/*
 * Base view for the UIPopupBattleMenu prefab. OnCreated caches the BackToGame and ExitBattle
 * buttons, both routed to the inherited OnButtonClick, plus a title text given placeholder text,
 * and it skips all lookups when this is ViewMgr's root transform.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUIPopupBattleMenuView : ViewBase 
{
	protected Button mBackToGame;
	protected Button mExitBattle;
	protected Text mTitleTxt;

	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UIPopupBattleMenu");
	}

	protected override void OnCreated()
	{
		base.OnCreated();
		var root = this.transform;
		if(root == ViewMgr.root.transform)
			return;
		mBackToGame = BaseTools.FindProperty<Button>(root, "BackToGame");
		EventTriggerListener.Get(mBackToGame.gameObject).onClick = OnButtonClick;
		mExitBattle = BaseTools.FindProperty<Button>(root, "ExitBattle");
		EventTriggerListener.Get(mExitBattle.gameObject).onClick = OnButtonClick;
		mTitleTxt = BaseTools.FindProperty<Text>(root, "titleTxt");
		mTitleTxt.text = "New Text";
	}

}
