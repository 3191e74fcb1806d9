/*
 * Victory panel shared by the team types its switches list. OnCreated sums mission or expedition
 * rewards into XP, monster XP and gold totals and fills the monster slots. OnStarted calls end(),
 * which grants the rewards, applies the result for the team type, runs quest and farm checks and
 * shows the reward panel for PvE only, then fades in a looping tip. doEarnExp and doShowStar
 * animate monster XP and stars when called. Clicking the background moves on to the PvP or PvE
 * reward view.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using PB;

public class UIBattleResultVictoryPVE : BaseUIBattleResultVictoryPVEView, IForward, IModalless
{
    PropertyItemBean xpEarn;
    PropertyItemBean xpMonsterEarn;
    PropertyItemBean coinEarn;
    List<GameObject> _stars;
    List<PropertyItemBean> _rewards = new List<PropertyItemBean>();
    public void onMaskClick()
    {
        ViewMgr.Close<UIBattleResultVictoryPVE>( null, true );
        // A PvP team goes on to the PvP reward view, and every other type goes to the PvE one.
        if( GameData.getInst().battleStatus.currentTeam.teamType == MonsterConst.BATTLE_PVP )
        {
            ViewMgr.Open<UIBattleResultRewardPVP>( null, true );
        } else {
            ViewMgr.Open<UIBattleResultRewardPVE>( null, true );
        }
    }
    private void end()
    {
        GameBattleStatus battle = GameData.getInst().battleStatus;
        BeanBattleTeam team = GameData.getInst().battleStatus.currentTeam;
        GameUser user = GameUser.inst;
        // These are the rewards collected in OnCreated; random drops, monsters and jewels are
        // granted in the next call.
        user.property.addReward( _rewards, ItemPurpose.PVE );
        user.addReward( battle.randomReward.rewards, battle.randomReward.monsterReward, battle.randomReward.jewelRewards, ItemPurpose.PVE );

        // Each team type applies its own result: campaign progress and analytics for PvE, score
        // and honor for PvP, and level completion for expedition and tower. Guild changes nothing
        // here.
        switch( team.teamType )
        {
            case MonsterConst.BATTLE_PVE:
                user.modelCampaign.endBattle( battle.mapId, battle.missionId, GameBattleStatus.getCampaignDifficult(), battle.pveStar );
                MonoBehaviorSingleton<CaldalioAnalytics>.Instance.TrackBattlePvE( battle.mapId + "_" + battle.missionId, GameBattleStatus.getCampaignDifficult(), true, battle.pveStar, battle.currentTeam );
                break;
            case MonsterConst.BATTLE_PVP:
                user.modelLeaderBoard.addScoreOnPvPEnd( battle.pvpWinScore );
                GameUser.inst.property.addReward( ItemId.HONOR, GamePropertyPool.inst.beanData.beanGlobal.honor_win_pvp, ItemPurpose.PVP );
                break;
            case MonsterConst.BATTLE_GUILD:
                break;
            case MonsterConst.BATTLE_EXPEDITION:
                user.modelExpedition.finishLevel( battle.expeditionLevel );
                break;
            case MonsterConst.BATTLE_ENDLESSTOWER:
                user.modelTower.finishBattle( battle.towerLevel, battle.isTowerRepeat );
                break;
        }

        user.modelMonster.checkCurrentTeamLevelup( team );
        user.modelQuest.onBattleWin( team.teamType );
        user.modelQuest.onEarnMonster( battle.randomReward.monsterReward );
        user.modelQuest.onEarnJewel( battle.randomReward.jewelRewards );
        user.modelQuest.onEarnGoldFromBattle( battle.randomReward.rewards );
        user.modelQuest.onEarnGoldFromBattle( _rewards );

        user.modelFarm.checkUnlockTree();
        // The reward panel is toggled here rather than in OnCreated, and its totals come from
        // addToReward during OnCreated.
        if( battle.currentTeam.teamType == MonsterConst.BATTLE_PVE )
        {
            mReward.gameObject.SetActive( true );
            mLevelNum.text = GameUser.inst.property.level.ToString();
            mExpNum.text = xpEarn.count.ToString();

            mCoinNum.text = coinEarn.count.ToString();
        }
        else
        {
            mReward.gameObject.SetActive( false );
        }
    }

    protected override void OnButtonClick( GameObject go )
    {
        if( go == mBg.gameObject )
        {
            onMaskClick();
        }

    }
    private void addToReward( List<PropertyItemBean> rewards )
    {
        foreach( var reward in rewards )
        {
            // As in the dungeon panel, each reward joins _rewards, and XP, monster XP and gold ids
            // also add to their totals.
            _rewards.Add( reward );
            if( reward.id == xpEarn.id )
            {
                xpEarn.count += reward.count;
            }
            else if( reward.id == xpMonsterEarn.id )
            {
                xpMonsterEarn.count += reward.count;
            }
            else if( reward.id == coinEarn.id )
            {
                coinEarn.count += reward.count;
            }
        }
    }
    protected override void OnCreated()
    {
        base.OnCreated();
        if( mReward == null )
        {
            return;
        }
        if( GameData.getInst().battleStatus == null )
        {
            GameData.getInst().createTestBattleStatus();
        }

        GameBattleStatus battle = GameData.getInst().battleStatus;
        xpEarn = new PropertyItemBean( ItemId.XP, 0 );
        xpMonsterEarn = new PropertyItemBean( ItemId.XP_MONSTER, 0 );
        coinEarn = new PropertyItemBean( ItemId.GOLD, 0 );
        // Endless tower has no case, so like PvP and guild it adds no rewards and every total
        // stays 0.
        switch( battle.currentTeam.teamType )
        {
            case MonsterConst.BATTLE_PVE:
                ConfigMission config = GamePropertyPool.inst.beanData.getMissionData( battle.mapId, battle.missionId );
                addToReward( config.rewards );
                break;
            case MonsterConst.BATTLE_PVP:
                break;
            case MonsterConst.BATTLE_GUILD:
                break;
            case MonsterConst.BATTLE_EXPEDITION:
                // Expedition rewards are looked up by the level that was played.
                List<PropertyItemBean> rewards = GamePropertyPool.inst.beanData.configExpedition.getReward( battle.expeditionLevel );
                addToReward( rewards );
                break;
        }
        ModelMonster monsterModel = GameUser.inst.modelMonster;
        List<int> monsters = GameData.getInst().battleStatus.currentTeam.monsterIdList;

        List<ComVictoryMonster> starts = new List<ComVictoryMonster>();
        starts.Add( mComVictoryMonster1 );
        starts.Add( mComVictoryMonster2 );
        starts.Add( mComVictoryMonster3 );

        for( int i = 0; i < starts.Count; i++ )
        {
            if( i < monsters.Count )
            {
                starts[i].gameObject.SetActive( true );

                starts[i].setMonster( monsterModel.getMonster( monsters[i] ) );
                // The slots only get their XP label here; the XP animation waits for doEarnExp.
                starts[i].setXPLabel( xpMonsterEarn.count );
            }
            else
            {
                starts[i].gameObject.SetActive( false );
            }
        }

        _stars = new List<GameObject>();
        _stars.Add( mStar1.gameObject );
        _stars.Add( mStar2.gameObject );
        _stars.Add( mStar3.gameObject );
        for( int i = 0; i < _stars.Count; i++ )
        {
            _stars[i].SetActive( false );
        }
    }
    public void doEarnExp()
    {
        // All three slots get earnXP, including slots hidden because the team is smaller.
        mComVictoryMonster1.earnXP( xpMonsterEarn.count );
        mComVictoryMonster2.earnXP( xpMonsterEarn.count );
        mComVictoryMonster3.earnXP( xpMonsterEarn.count );

    }
    public void doShowStar()
    {
        // pveStar is used directly as the count, so it must be at most 3, the size of _stars. With
        // 2 stars they appear at 0.5 and 0.7 seconds.
        int starCount = GameData.getInst().battleStatus.pveStar;
        for( int i = 0; i < starCount; i++ )
        {
            GameObject star = _stars[i];
            star.transform.localScale = new Vector3( 3f, 3f, 3f );
            star.SetActive( false );
            Transform parent = _stars[i].transform;
            RpcProxyDelegator.getInst().delayCall( 0.2f * i + 0.5f, () =>
            {
                if( ViewMgr.Exist<UIBattleResultVictoryPVE>() )
                {
                    star.transform.DOScale( 1f, 0.13f );
                    star.SetActive( true );
                    GameObject fx = AllPrefabs.inst.instantiateGameObject( "fx_ui_powerup_explosion" );
                    fx.transform.SetParent( parent, false );
                }
            } );
        }
    }

    protected override void OnStarted()
    {
        // Stars are not shown here; doShowStar runs only when it is called separately.
        end();

        // The tip starts transparent, and the captured opaque copy is the target of the looping
        // fade started after 2 seconds.
        Color color = mTipTxt.color;
        color.a = 0;
        mTipTxt.color = color;
        color.a = 1;
        mTipTxt.text = LangManager.inst.getText( "VICTORY_PANEL_TIP_PVE" );
        RpcProxyDelegator.getInst().delayCall( 2f, () =>
         {
             if( ViewMgr.Exist<UIBattleResultVictoryPVE>() )
             {
                 mTipTxt.gameObject.SetActive( true );
                 var tweener = mTipTxt.DOColor( color, 1f );
                 tweener.SetLoops( -1, LoopType.Yoyo );
             }
         } );

        AudioManager.inst.stopMusic();

    }
}
