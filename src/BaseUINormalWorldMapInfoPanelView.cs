/*
 * Base view for the UINormalWorldMapInfoPanel prefab. OnCreated caches a background image, a
 * reward title with four ComRewardItem slots, a close button wired to the inherited OnButtonClick,
 * and a collectible title with its scroll rect, container and scrollbar. Both titles get
 * placeholder text that stays until other code overwrites it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUINormalWorldMapInfoPanelView : ViewBase 
{
	protected Image mBgImg;
	protected Text mRewardTxt;
	protected ComRewardItem mComRewardItem_1;
	protected ComRewardItem mComRewardItem_2;
	protected ComRewardItem mComRewardItem_3;
	protected ComRewardItem mComRewardItem_4;
	protected Button mCloseBtn;
	protected Text mCollectibleTxt;
	protected ScrollRect mCollectibleMask;
	protected RectTransform mCollectibeContainer;
	protected Scrollbar mCollectibleScrollbar;

	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UINormalWorldMapInfoPanel");
	}

	protected override void OnCreated()
	{
		base.OnCreated();
		var root = this.transform;
		if(root == ViewMgr.root.transform)
			return;
		mBgImg = BaseTools.FindProperty<Image>(root, "bgImg");
		mRewardTxt = BaseTools.FindProperty<Text>(root, "rewardTxt");
		mRewardTxt.text = "Title";
		// The four reward slots are found by the child names "ComRewardItem 1" to "ComRewardItem
		// 4", space included, so these paths have to match the prefab's child names exactly.
		mComRewardItem_1 = BaseTools.FindProperty<ComRewardItem>(root, "rewardContainer/ComRewardItem 1");
		mComRewardItem_2 = BaseTools.FindProperty<ComRewardItem>(root, "rewardContainer/ComRewardItem 2");
		mComRewardItem_3 = BaseTools.FindProperty<ComRewardItem>(root, "rewardContainer/ComRewardItem 3");
		mComRewardItem_4 = BaseTools.FindProperty<ComRewardItem>(root, "rewardContainer/ComRewardItem 4");
		mCloseBtn = BaseTools.FindProperty<Button>(root, "closeBtn");
		EventTriggerListener.Get(mCloseBtn.gameObject).onClick = OnButtonClick;
		mCollectibleTxt = BaseTools.FindProperty<Text>(root, "collectibleTxt");
		mCollectibleTxt.text = "Title";
		mCollectibleMask = BaseTools.FindProperty<ScrollRect>(root, "collectibleMask");
		// The path and the field both use the spelling collectibeContainer, and the path has to
		// match the prefab child as written.
		mCollectibeContainer = BaseTools.FindProperty<RectTransform>(root, "collectibleMask/collectibeContainer");
		mCollectibleScrollbar = BaseTools.FindProperty<Scrollbar>(root, "collectibleMask/collectibleScrollbar");
	}

}
