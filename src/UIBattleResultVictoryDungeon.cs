/*
 * Dungeon victory panel. OnCreated sums the mission rewards into XP, monster XP and gold totals,
 * fills the three monster slots and hides the stars. OnStarted then grants the rewards and updates
 * quests through end(), plays the three-star animation and fades in a looping tip. end() relies on
 * the totals and _rewards that OnCreated fills. Clicking the background closes this view and opens
 * the dungeon reward view.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using PB;

public class UIBattleResultVictoryDungeon : BaseUIBattleResultVictoryDungeonView, IForward, IModalless
{
    PropertyItemBean xpEarn;
    PropertyItemBean xpMonsterEarn;
    PropertyItemBean coinEarn;
    List<GameObject> _stars;
    List<PropertyItemBean> _rewards = new List<PropertyItemBean>();
    public UIBattleResultVictoryDungeon()
    {
    }
    public void onMaskClick()
    {
        // This view closes first, then the dungeon reward view opens as the next step.
        ViewMgr.Close<UIBattleResultVictoryDungeon>( null, true );
        ViewMgr.Open<UIBattleResultRewardDungeon>( null, true );
    }
    private void end()
    {
        GameBattleStatus data = GameData.getInst().battleStatus;
        BeanBattleTeam team = GameData.getInst().battleStatus.currentTeam;
        GameUser user = GameUser.inst;
        // _rewards holds the mission rewards collected by addToReward. The random battle drops,
        // monsters and jewels are granted separately in the next call.
        user.property.addReward( _rewards, ItemPurpose.PVE );
        user.addReward( data.randomReward.rewards, data.randomReward.monsterReward, data.randomReward.jewelRewards, ItemPurpose.PVE );


        user.modelMonster.checkCurrentTeamLevelup( team );
        user.modelQuest.onBattleWin( team.teamType );
        user.modelQuest.onEarnMonster( data.randomReward.monsterReward );
        user.modelQuest.onEarnJewel( data.randomReward.jewelRewards );
        // Gold quests are fed from both the random rewards and the mission rewards, one list per
        // call.
        user.modelQuest.onEarnGoldFromBattle( data.randomReward.rewards );
        user.modelQuest.onEarnGoldFromBattle( _rewards );

        
        user.modelFarm.checkUnlockTree();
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
        // Every reward is kept in _rewards, and the ones that match an accumulator id are also
        // summed. For example, XP 50, GOLD 100 and GOLD 20 give xpEarn 50, coinEarn 120 and three
        // entries in _rewards.
        foreach( var reward in rewards )
        {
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
        // With no reward panel nothing below runs, so no totals, slots or stars are set up.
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
        // Only a PvE team shows the reward panel and collects mission totals; other teams hide the
        // panel and keep every total at 0.
        if( battle.currentTeam.teamType == MonsterConst.BATTLE_PVE )
        {
            mReward.gameObject.SetActive( true );

            mTitleTxt.text = LangManager.inst.getText( "VICTORY_PANEL_TITLE" );
            mLevelNum.text = GameUser.inst.property.level.ToString();
            addToReward( GamePropertyPool.inst.beanData.getMissionData( battle.mapId, battle.missionId ).rewards );
            mExpNum.text = xpEarn.count.ToString();

            mCoinNum.text = coinEarn.count.ToString();

        }
        else
        {
            mReward.gameObject.SetActive( false );
        }

        ModelMonster monsterModel = GameUser.inst.modelMonster;
        List<int> monsters = GameData.getInst().battleStatus.currentTeam.monsterIdList;
        List<ComVictoryMonster> starts = new List<ComVictoryMonster>();
        starts.Add( mComVictoryMonster1 );
        starts.Add( mComVictoryMonster2 );
        starts.Add( mComVictoryMonster3 );

        // All three slots are walked. The first monsters.Count slots show their monster and earn
        // the shared monster XP total, and the rest are hidden.
        for( int i = 0; i < starts.Count; i++ )
        {
            if( i < monsters.Count )
            {
                starts[i].gameObject.SetActive( true );

                starts[i].setMonster( monsterModel.getMonster( monsters[i] ) );

                starts[i].earnXP( xpMonsterEarn.count );
            }
            else
            {
                starts[i].gameObject.SetActive( false );
            }
        }

        // The stars start hidden, and doShowStar later scales them in.
        _stars = new List<GameObject>();
        _stars.Add( mStar1.gameObject );
        _stars.Add( mStar2.gameObject );
        _stars.Add( mStar3.gameObject );
        for( int i = 0; i < _stars.Count; i++ )
        {
            _stars[i].SetActive( false );
        }
    }
    public void doShowStar( int starCount )
    {
        // starCount must not exceed 3, the number of entries in _stars.
        for( int i = 0; i < starCount; i++ )
        {
            GameObject star = _stars[i];
            // Each star starts at three times its size and hidden. After its delay it shrinks to
            // normal size over 0.13 seconds and gets a spark effect parented to it.
            star.transform.localScale = new Vector3( 3f, 3f, 3f );
            star.SetActive( false );
            Transform parent = _stars[i].transform;
            // Star i waits 0.5 + 0.2 * i seconds, so three stars appear at 0.5, 0.7 and 0.9
            // seconds. The Exist check skips the work if the view closed in the meantime.
            RpcProxyDelegator.getInst().delayCall( 0.2f * i + 0.5f, () =>
            {
                if( ViewMgr.Exist<UIBattleResultVictoryDungeon>() )
                {
                    star.transform.DOScale( 1f, 0.13f );
                    star.SetActive( true );
                    GameObject fx = AllPrefabs.inst.instantiateGameObject( "fx_ui_starspark" );
                    fx.transform.SetParent( parent, false );
                }
            } );
        }
    }

    protected override void OnStarted()
    {
        end();
        // Dungeon victories show all three stars.
        doShowStar( 3 );

        // The tip is made fully transparent now, while the local copy in color keeps alpha 1 as
        // the fade target. Color is a struct, so the lambda captures that opaque value.
        Color color = mTipTxt.color;
        color.a = 0;
        mTipTxt.color = color;
        color.a = 1;
        mTipTxt.text = LangManager.inst.getText( "VICTORY_PANEL_TIP_DUNGEON" );
        RpcProxyDelegator.getInst().delayCall( 2f, () =>
        {
            if( ViewMgr.Exist<UIBattleResultVictoryDungeon>() )
            {
                mTipTxt.gameObject.SetActive( true );
                var tweener = mTipTxt.DOColor( color, 1f );
                // A loop count of -1 repeats forever, and Yoyo fades the tip back and forth
                // between alpha 0 and 1.
                tweener.SetLoops( -1, LoopType.Yoyo );
            }
        } );

        AudioManager.inst.stopMusic();

    }
}
