/*
 * Base view for the UIPopupBattleReward prefab. OnCreated caches a close button wired to the
 * inherited OnButtonClick along with the description and title texts, and fills both texts with
 * fixed sample wording until other code replaces it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUIPopupBattleRewardView : ViewBase 
{
	protected Button mBtnClose;
	protected Text mTfDesc;
	protected Text mTfTitle;

	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UIPopupBattleReward");
	}

	protected override void OnCreated()
	{
		base.OnCreated();
		var root = this.transform;
		if(root == ViewMgr.root.transform)
			return;
		mBtnClose = BaseTools.FindProperty<Button>(root, "BtnClose");
		EventTriggerListener.Get(mBtnClose.gameObject).onClick = OnButtonClick;
		mTfDesc = BaseTools.FindProperty<Text>(root, "tfDesc");
		mTfDesc.text = "You got battle reward : 100 ,100";
		mTfTitle = BaseTools.FindProperty<Text>(root, "tfTitle");
		mTfTitle.text = "You Win";
	}

}
