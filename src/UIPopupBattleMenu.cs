/*
 * Pause menu for a battle: music pauses when the menu starts and resumes when it closes, whichever
 * button closed it. Back closes the menu; exit closes it and quits the game. Exit is disabled
 * while the main tutorial is on.
 */
using UnityEngine;
using PB;
using VALRARIX;

public class UIPopupBattleMenu : BaseUIPopupBattleMenuView, IForward, IModalless
{
    public UIPopupBattleMenu()
    {
    }


    public void onMaskClick()
    {
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == mBackToGame.gameObject)
        {
            ViewMgr.Close<UIPopupBattleMenu>();
        }
        if (go == mExitBattle.gameObject)
        {
            ViewMgr.Close<UIPopupBattleMenu>();
            GameCore.inst.quitGame();
        }
    }

    protected override void OnStarted()
    {
        mTitleTxt.text = "Paused";
        AudioManager.inst.pauseMusic();
        ModelTutorial model = GameUser.inst.modelTutorial;
        if (model.isMainOn)
        {
            // The button is disabled rather than hidden, so it stays visible but cannot be used
            // during the main tutorial.
            ViewMgr.setButtonEnabled(mExitBattle, false);
        }
        ComTutorialName.setName(mBackToGame.gameObject, "____al____");
    }

    void onSoundChange(bool isOn)
    {
    }

    void onMusicChange(bool isOn)
    {
    }

    protected override void OnClosed()
    {
        AudioManager.inst.resumeMusic();
    }
}
