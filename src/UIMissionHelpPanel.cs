/*
 * Mission help view that swaps places with the mission panel: opening it closes UIMissionPanel,
 * and the close button reopens it. OnStarted fills the localized texts and box icons, sets the
 * overall progress bar, and adds three reward boxes with indices 0 to 2.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class UIMissionHelpPanel : BaseUIMissionHelpPanelView, IForward, IModalless
{
	public UIMissionHelpPanel()
	{
		
	}

	public void onMaskClick()
	{
		ViewMgr.Close<UIMissionHelpPanel>();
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
		mInfoTxt.text = LangManager.inst.getText("MISSION_HELP_PANEL_INFO");
		mInfoTitle.text = LangManager.inst.getText ("MISSION_HELP_PANEL_INFO_TITLE");
		mDescTxt.text = LangManager.inst.getText ("MISSION_HELP_PANEL_DESC");
		mProgressLabel0Txt.text = LangManager.inst.getText ("MISSION_HELP_PANEL_PROGRESS_LABEL_1");
		mProgressLabel2Txt.text = LangManager.inst.getText ("MISSION_HELP_PANEL_PROGRESS_LABEL_2");
		mProgressLabel3Txt.text = LangManager.inst.getText ("MISSION_HELP_PANEL_PROGRESS_LABEL_3");
		mProgressLabel4Txt.text = LangManager.inst.getText ("MISSION_HELP_PANEL_PROGRESS_LABEL_4");
		IconMgr.setIconInImage (mProgressIcon2Img, "icon_box0");
		IconMgr.setIconInImage (mProgressIcon3Img, "icon_box1");
		IconMgr.setIconInImage (mProgressIcon4Img, "icon_box2");

		float p = 0;
		List<ConfigQuestTiler> tilers = GamePropertyPool.inst.beanData.configQuestTierList;
		// Sums a quarter of the progress of each of the first three quest tiers; e.g. 1, 1 and 0.5
		// give 0.25 + 0.25 + 0.125 = 0.625. The tier list must hold at least three entries.
		for (int i = 0; i < 3; i++) {
			p += (tilers [i].getProgress()/4);
		}
		mProgressBar.value = p;
		for (int i = 0; i < 3; i++) {
			ComMissionHelpRewardBox c = ViewMgr.addComponentToContainer<ComMissionHelpRewardBox> (this.mRewardBoxContainer);
			c.setBoxItems (i);
		}
	}

	void Update(){

	}

	void OnGUI(){
	}
}
