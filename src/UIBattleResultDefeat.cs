/*
 * Fills the defeat panel from the shared battle status. OnStarted picks the message by team type
 * and, for PvP, applies the score loss and the losing honor reward before stopping the music.
 * OnButtonClick only reads the PvE map entry and the ids of the current battle.
 */
using DG.Tweening;
using UnityEngine;
using PB;

public class UIBattleResultDefeat : BaseUIBattleResultDefeatView
{
    public UIBattleResultDefeat()
    {
    }

    protected override void OnButtonClick( GameObject go )
    {
        var battle = GameData.getInst().battleStatus;
        switch( battle.currentTeam.teamType )
        {
            case MonsterConst.BATTLE_PVE:
                ConfigMap mapData = GamePropertyPool.inst.beanData.configMapMap[battle.mapId];
                int mapId = battle.mapId;
                int missionId = battle.missionId;
                break;
        }
    }

    protected override void OnStarted()
    {
        GameBattleStatus data = GameData.getInst().battleStatus;
        // The next-level shortcut is hidden before the switch, so no battle type shows it after a
        // defeat.
        mComBattleResultShortcut.nextLevel.gameObject.SetActive( false );

        switch( data.currentTeam.teamType )
        {
            case MonsterConst.BATTLE_PVE:
                mInfoTxt.text = LangManager.inst.getText( "BATTLE_RESULT_DEFEAT_CONTENT_PVE" );
                MonoBehaviorSingleton<CaldalioAnalytics>.Instance.TrackBattlePvE( data.mapId + "_" + data.missionId, GameBattleStatus.getCampaignDifficult(), false, 0, data.currentTeam );
                break;
            case MonsterConst.BATTLE_PVP:
                // The text is built before the score is lowered, so its second value is the score
                // after the loss. With score 1000 and a loss of 20 it shows 20 and 980, and the
                // next line then moves the score to 980.
                mInfoTxt.text = LangManager.inst.getText( "BATTLE_RESULT_DEFEAT_CONTENT_PVP", data.pvpLoseScore, GameUser.inst.modelLeaderBoard.score - data.pvpLoseScore ).ToString();
                GameUser.inst.modelLeaderBoard.addScoreOnPvPEnd( -data.pvpLoseScore );
                // Honor is still granted on a PvP loss, using the global losing amount.
                GameUser.inst.property.addReward( ItemId.HONOR, GamePropertyPool.inst.beanData.beanGlobal.honor_lose_pvp, ItemPurpose.PVP );
                break;
            case MonsterConst.BATTLE_GUILD:
                mInfoTxt.text = LangManager.inst.getText( "BATTLE_RESULT_DEFEAT_CONTENT_PVE" );
                break;
            // Expedition sets no message, so mInfoTxt keeps whatever text it already had.
            case MonsterConst.BATTLE_EXPEDITION:
                break;
            case MonsterConst.BATTLE_ENDLESSTOWER:
                mInfoTxt.text = LangManager.inst.getText( "BATTLE_RESULT_DEFEAT_CONTENT_PVE" );
                break;
        }
        mPowerupTxt.text = LangManager.inst.getText( "BATTLE_RESULT_DEFEAT_POWER_UP_LABEL" );
        mEvolveTxt.text = LangManager.inst.getText( "BATTLE_RESULT_DEFEAT_EVOLVE_LABEL" );
        mEquipTxt.text = LangManager.inst.getText( "BATTLE_RESULT_DEFEAT_EQUIP_LABEL" );

        AudioManager.inst.stopMusic();
    }
}
