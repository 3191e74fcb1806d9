/*
 * Shows the first active quest with its description, reward and tier progress, or fallback texts
 * when there is none. The close button and the background mask close the panel. The help button
 * opens the tier reward view when a quest exists, and the collect button claims the reward of a
 * finished quest; the claim callback adds the rewards, animates them, refreshes quest state and
 * closes the panel.
 */
using UnityEngine;
using VALRARIX;
using System.Collections.Generic;
using UnityEngine.UI;


public class UIMissionPanel : BaseUIMissionPanelView
{
	/// <summary>
	/// First active quest, or null; set in OnStarted and read by the button handlers.
	/// </summary>
	private BeanQuest _activeQuest;

	public UIMissionPanel()
	{

	}

	protected override void OnCreated()
	{
		base.OnCreated ();

	}

	protected override void OnOpened ()
	{
		base.OnOpened ();
		ComTutorialName.setName(mBgMask.gameObject, "_main_menu_mission_bg",true);
	}

	protected override void OnButtonClick (GameObject go)
	{
		if(go == mCloseBtn.gameObject || go == mBgMask.gameObject){
			ViewMgr.Close<UIMissionPanel>();
		}else if(go == mHelpBtn.gameObject) {
			if (_activeQuest != null) {
				ViewMgr.Open<UIMissionRewardPanel>();
			} else {
				UIInfoPanel.show(LangManager.inst.getText("NO_MISSION_TITLE"),LangManager.inst.getText("NO_MISSION_DESC"),LangManager.inst.getText("BTN_OK"));
			}
		}else if(go == mShowmeBtn.gameObject){
		}else if(go == mCollectBtn.gameObject){
			if (_activeQuest != null) {
				if (_activeQuest.isFinished())
				{
					_activeQuest.claimReward(onCliamSuccess);
				}
			}
		}
		// Runs after every click, whichever branch matched, so the main menu buttons reflect any
		// change.
		ViewMgr.Get<UIMainScene>().updateButtonState ();
	}

	private void onCliamSuccess(List<BeanReward> rewards){
		GameUser.inst.addReward(rewards,ItemPurpose.MISSION);
		ComShopItem.tempRewardAnim(rewards,mCollectBtn.gameObject,null);
		GameUser.inst.modelQuest.updateNormalQuestState ();
		ViewMgr.Close<UIMissionPanel>();
		ViewMgr.Get<UIMainScene>().updateButtonState ();
	}


	protected override void OnStarted ()
	{
		//更新任务信息
		List<BeanQuest> quest = GameUser.inst.modelQuest.activeQuest;
		if (quest.Count > 0) {
			_activeQuest = quest [0];
		} else {
			_activeQuest = null;
		}
		if (_activeQuest != null) {
			mTitleTxt.text = LangManager.inst.getText("NORMAL_QUEST_TITLE_" + _activeQuest.config.conditionId);
			mContentTxt.text = _activeQuest.config.getDesc ();
			mProgressLabel.text = LangManager.inst.getText ("MAIN_SCENE_MISSION_PANEL_PROGRESS_BTN");
			mRewardsLabel.text = LangManager.inst.getText ("MAIN_SCENE_MISSION_PANEL_REWARD_BTN");
			IconMgr.setIconInImage (mIconImg, _activeQuest.config.reward.id);
			mNameTxt.text = "x " + _activeQuest.config.reward.count;
			// Box icons are numbered from 0 while tiers start at 1, so tier 1 maps to icon_box0.
			IconMgr.setIconInImage (mRewardImg, "icon_box" + (_activeQuest.config.tierConfig.tier - 1));
			// Progress is shown as a percentage with one decimal, e.g. 0.4567 becomes "45.7%".
			mProgressTxt.text = (_activeQuest.config.tierConfig.getProgress() * 100).ToString("F1") + "%";
			mProgressBar.value = _activeQuest.config.tierConfig.getProgress();
		} else {
			mTitleTxt.text = LangManager.inst.getText("MAIN_SCENE_MISSION_PANEL_TITLE");
			mContentTxt.text = LangManager.inst.getText("MAIN_SCENE_MISSION_PANEL_CONTENT");
			mProgressLabel.text = LangManager.inst.getText ("MAIN_SCENE_MISSION_PANEL_PROGRESS_LABEL");
			mRewardsLabel.text = LangManager.inst.getText ("MAIN_SCENE_MISSION_PANEL_REWARDS_LABEL");
			// With no quest, the bar ends full next to the "100%" text.
			mProgressBar.value = 0;
			IconMgr.setIconInImage (mRewardImg, "icon_box0");
			mProgressTxt.text = "100%";
			mProgressBar.value = 1;
		}
		// Collect stays visible in both cases but is enabled only for a finished quest; the
		// show-me button is hidden either way.
		if (_activeQuest != null && _activeQuest.isFinished ()) {
			ViewMgr.setButtonEnabled (mCollectBtn, true);
			mCollectBtn.gameObject.SetActive (true);
			mShowmeBtn.gameObject.SetActive (false);
		} else {
			ViewMgr.setButtonEnabled (mCollectBtn, false);
			mCollectBtn.gameObject.SetActive (true);
			mShowmeBtn.gameObject.SetActive (false);
		}
		ViewMgr.setButtonLabel (mCollectBtn, LangManager.inst.getText ("MAIN_SCENE_MISSION_PANEL_COLLECT_BTN"));
		ViewMgr.setButtonLabel (mShowmeBtn, LangManager.inst.getText ("MAIN_SCENE_MISSION_PANEL_SHOW_ME_BTN"));
		// Mask clicks go through OnButtonClick, where the mBgMask branch closes the panel.
		EventTriggerListener.Get(mBgMask.gameObject).onClick = this.OnButtonClick;
	}

	void Update(){
	}

	void OnGUI(){
	}
}
