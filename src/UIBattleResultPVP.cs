/*
 * Shows the PvP result screen. OnCreated makes sure a battle status exists and routes the three
 * buttons to onClick. OnStarted applies the score and honor change for a win or a loss, fills the
 * labels, and renders each team monster into one of three preview images.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using PB;
using UnityEngine.UI;

public class UIBattleResultPVP : BaseUIBattleResultPVPView
{
    List<RawImage> _demos;
    public void onMaskClick()
    {

    }

    protected override void OnCreated()
    {
        base.OnCreated();
        _demos = new List<RawImage>();

        // Every later read needs a battle status, so a test status is created when none exists.
        if( GameData.getInst().battleStatus == null )
        {
            GameData.getInst().createTestBattleStatus();
        }
        // All three buttons share one handler, which tells them apart by comparing the clicked
        // GameObject.
        EventTriggerListener.Get( mBattle.gameObject ).onClick = onClick;
        EventTriggerListener.Get( mMonster.gameObject ).onClick = onClick;
        EventTriggerListener.Get( mHome.gameObject ).onClick = onClick;

    }
    private void onClick( GameObject go )
    {
        if( go == mBattle.gameObject )// PVP next match;
        {
            // PvP enter mode is set with both ids at -1 before the instance map scene loads, so
            // that scene sees PvP mode.
            GameData.getInst().setEnterMode( GameData.ENTER_BATTLE_MODE.PVP, -1, -1 );
            Helper.changeScene( "instanceMap", true , false );
        }
        else if( go == mMonster.gameObject )
        {
            Helper.changeScene( "monsters", true , false );
        }
        else if( go == mHome.gameObject )
        {
            Helper.changeScene( "gameMainMenu", true , false );
        }
    }
    protected override void OnStarted()
    {
        ViewMgr.setButtonLabel( mBattle, LangManager.inst.getText( "BATTLE_RESULT_BTN_NEXT_PVP" ) );
        ViewMgr.setButtonLabel( mMonster, LangManager.inst.getText( "BATTLE_RESULT_BTN_MONSTER" ) );
        ViewMgr.setButtonLabel( mHome, LangManager.inst.getText( "BATTLE_RESULT_BTN_HOME" ) );

        GameBattleStatus battleStatus = GameData.getInst().battleStatus;
        mScoreLabel.text = LangManager.inst.getText( "UI_NORMAL_PVP_SCORE_LABEL" );
        mHonorLabel.text = LangManager.inst.getText( "UI_NORMAL_PVP_HONOR_LABEL" );
        if( GameData.getInst().battleStatus.isBattleWin )
        {
            // Win and loss play different clips. Each branch moves the score, grants the matching
            // honor amount and logs the result, passing 3 to analytics on a win and 0 on a loss.
            GetComponent<Animator>().Play( "anim_ui_battleResultPVP2" );
            GameUser.inst.modelLeaderBoard.addScoreOnPvPEnd( battleStatus.pvpWinScore );
            GameUser.inst.property.addReward( ItemId.HONOR, GamePropertyPool.inst.beanData.beanGlobal.honor_win_pvp, ItemPurpose.PVP );
            mScoreEarnTxt.text = "(+" + battleStatus.pvpWinScore.ToString() + ")";
            mHonorTxt.text = GamePropertyPool.inst.beanData.beanGlobal.honor_win_pvp.ToString();
            IconMgr.setIconInImage( mArrowImg, "icon_arrow", true, true );
            MonoBehaviorSingleton<CaldalioAnalytics>.Instance.TrackBattlePvP( battleStatus.pvpOpponent, battleStatus.pvpWinScore, 3, battleStatus.currentTeam );
        }
        else
        {
            GetComponent<Animator>().Play( "anim_ui_battleResultPVP1" );
            GameUser.inst.modelLeaderBoard.addScoreOnPvPEnd( -battleStatus.pvpLoseScore );
            GameUser.inst.property.addReward( ItemId.HONOR, GamePropertyPool.inst.beanData.beanGlobal.honor_lose_pvp, ItemPurpose.PVP );
            // The loss is negated for display, so a loss of 15 shows as (-15), while a win of 15
            // shows as (+15).
            mScoreEarnTxt.text = "(" + ( -battleStatus.pvpLoseScore ).ToString() + ")";
            mHonorTxt.text = GamePropertyPool.inst.beanData.beanGlobal.honor_lose_pvp.ToString();
            IconMgr.setIconInImage( mArrowImg, "icon_down_arrow", true, true );
            MonoBehaviorSingleton<CaldalioAnalytics>.Instance.TrackBattlePvP( battleStatus.pvpOpponent, -battleStatus.pvpLoseScore, 0, battleStatus.currentTeam );
        }
        // This is read after addScoreOnPvPEnd, so the label shows the updated score.
        mScoreTxt.text = GameUser.inst.modelLeaderBoard.score.ToString();


        // The three containers are hidden first, and only those that match a team monster are
        // shown again below.
        _demos.Add( mPrefabContainer1 );
        _demos.Add( mPrefabContainer2 );
        _demos.Add( mPrefabContainer3 );
        mPrefabContainer1.gameObject.SetActive( false );
        mPrefabContainer2.gameObject.SetActive( false );
        mPrefabContainer3.gameObject.SetActive( false );
        BeanBattleTeam team = GameData.getInst().battleStatus.currentTeam;
        Dictionary<int, ConfigMonster> monsterMap = GamePropertyPool.inst.beanData.configMonsterMap;
        // Each entry in monsterTypeIdList gets its own 480 by 600 render texture demo, reset to
        // zero rotation. _demos holds three images, so the team must have at most three entries.
        for( int i = 0; i < team.monsterTypeIdList.Count; i++ )
        {
            ComDemoToRenderTexture demo = ComDemoToRenderTexture.create( 480, 600, false, "ComDemoToRenderTexture" );
            demo.addDemo( monsterMap[team.monsterTypeIdList[i]] );
            demo.demo.transform.eulerAngles = Vector3.zero;
            if( GameData.getInst().battleStatus.isBattleWin )
            {
                // The relax trigger is sent only on a win.
                demo.trigger( "relax" );
            }
        
            _demos[i].texture = demo.renderTexture;
            _demos[i].gameObject.SetActive( true );

        }
    }
}
