/*
 * Tier reward view that, like the help view, closes the mission panel when opened and reopens it
 * when closed. OnStarted takes the tier config of the first active quest, sets tier-keyed texts
 * and the matching box icon (tier minus one), and adds one reward item per entry of the tier's
 * reward list.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class UIMissionRewardPanel : BaseUIMissionRewardPanelView, IForward, IModalless
{
	public UIMissionRewardPanel()
	{
		
	}

	public void onMaskClick()
	{
		ViewMgr.Close<UIMissionRewardPanel>();
		ViewMgr.Open<UIMissionPanel> ();
	}

	protected override void OnCreated()
	{
		base.OnCreated ();

	}

	protected override void OnOpened ()
	{
		base.OnOpened ();
		ViewMgr.Close<UIMissionPanel> ();
	}

	protected override void OnButtonClick (GameObject go)
	{
		if (go == mCloseBtn.gameObject) {
			onMaskClick ();
		}
	}

	protected override void OnStarted ()
	{
		List<BeanQuest> quest = GameUser.inst.modelQuest.activeQuest;
		BeanQuest _activeQuest;
		if (quest.Count > 0) {
			_activeQuest = quest [0];
		} else {
			_activeQuest = null;
		}
		// The mission panel opens this view only when it has an active quest, so a first quest is
		// expected here.
		ConfigQuestTiler config = _activeQuest.config.tierConfig;
		mInfoTitle.text = LangManager.inst.getText ("MISSION_REWARD_PANEL_TITLE_" + config.tier);
		mBoxLabel.text = LangManager.inst.getText ("MISSION_REWARD_BOX_LABEL_" + config.tier);
		mInfoTxt.text = LangManager.inst.getText ("MISSION_REWARD_PANEL_DESC_" + config.tier);
		IconMgr.setIconInImage (mRewardIconImg, "icon_box" + (config.tier -1));
		if (config != null) {
			for (int i = 0; i < config.rewardList.Count; i++) {
				ComMissionHelpRewardItem c = ViewMgr.addComponentToContainer<ComMissionHelpRewardItem> (this.mRewardBoxContainer);
				c.setItem(config.rewardList[i]);
			}
		}
	}

	void Update(){

	}

	void OnGUI(){
	}
}
