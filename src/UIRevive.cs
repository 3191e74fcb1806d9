/*
 * Offers to revive the player's team. Give up closes this view and opens the defeat result. Revive
 * respawns the team and then closes. Opening the view stops the music.
 */
using UnityEngine;

public class UIRevive : BaseUIReviveView, IForward, IModalless {
	public void onMaskClick() {

	}

	protected override void OnButtonClick( GameObject go ) {
		if ( go == mCancelBtn.gameObject ) {
			ViewMgr.Close<UIRevive>();
			ViewMgr.Open<UIBattleResultDefeat>();
		}
		else if ( go == mReviveBtn.gameObject ) {
			GameCore.inst.reSpawnRoleTeam();
			ViewMgr.Close<UIRevive>();
		}
	}

	protected override void OnStarted() {
		mTitleTxt.text = LangManager.inst.getText( "REVIVE_PANEL_TITLE_LABEL" );
		mInfoTxt.text = LangManager.inst.getText( "REVIVE_PANEL_INFO_LABEL" );
		ViewMgr.setButtonLabel( mCancelBtn , LangManager.inst.getText( "REVIVE_PANEL_GIVE_UP_BTN" ) );
		ViewMgr.setButtonLabel( mReviveBtn , LangManager.inst.getText( "REVIVE_PANEL_REVIVE_BTN" ) );
		AudioManager.inst.stopMusic();

	}
}
