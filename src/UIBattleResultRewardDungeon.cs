/*
 * Dungeon reward step: it records itself in the static inst, makes sure a battle status exists,
 * and on start opens a UIBoxReward filled with the battle rewards.
 */
using DG.Tweening;
using UnityEngine;
using PB;

public class UIBattleResultRewardDungeon : BaseUIBattleResultRewardDungeonView
{
    public static UIBattleResultRewardDungeon inst = null;
    public UIBattleResultRewardDungeon()
    {
    }
    public void onMaskClick()
    {

    }

    protected override void OnCreated()
    {
        inst = this;
        base.OnCreated();

        if( GameData.getInst().battleStatus == null )
        {
            GameData.getInst().createTestBattleStatus();
        }

        
    }
    protected override void OnStarted()
    {
        UIBoxReward box = ViewMgr.Open<UIBoxReward>( null, true );
        box.initBattleReward();

    }
}
