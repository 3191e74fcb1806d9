/*
 * Shows the player's leader icon, level, name and XP progress toward the next level, plus text on
 * what unlocks next. It closes from the close button or a mask click.
 */
using UnityEngine;
using PB;
using VALRARIX;

public class UIPopupLevelUnlock : BaseUIPopupLevelUnlockView, IForward, IModalless
{
    public UIPopupLevelUnlock()
    {
    }
    protected override void OnStarted()
    {
        base.OnStarted();
        IconMgr.setIconInImage(mThumbImg, GameUser.inst.PvELeader.icon, false, true);
        mLevelTxt.text = "Lv." + GameUser.inst.property.level;
        mNameTxt.text = GameUser.inst.playerName;
        var CurLevelXp = GamePropertyPool.inst.beanData.getXPCurrentLevel(GameUser.inst.property.xp);
        var levelUpXp = GamePropertyPool.inst.beanData.getXPForNextLevel(GameUser.inst.property.level);
        mXpTxt.text = string.Format("{0}/{1}", CurLevelXp, levelUpXp);
        // The bar fills by the ratio of XP earned within this level to XP needed for the next: 50
        // of 200 gives 0.25.
        mXpBar.value = (float)CurLevelXp/ (float)levelUpXp;

        mTxtInfo.text = GameUser.inst.getNextUnlockInfo();

        mTxtInfo2.text = LangManager.inst.getText("PLAYER_XP_FROM_DESC");
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == mCloseBtn.gameObject)
        {
            ViewMgr.Close<UIPopupLevelUnlock>();
        }
    }
    public void onMaskClick()
    {
        ViewMgr.Close<UIPopupLevelUnlock>();
    }
}
