/*
 * PvP reward step that only records itself in the static inst and makes sure a battle status
 * exists; OnStarted does nothing.
 */
using DG.Tweening;
using UnityEngine;
using PB;

public class UIBattleResultRewardPVP : BaseUIBattleResultRewardPVPView
{
    public static UIBattleResultRewardPVP inst = null;
    public UIBattleResultRewardPVP()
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
    }
}
