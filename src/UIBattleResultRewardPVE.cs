/*
 * PvE reward step that sets the static inst and opens a UIBoxReward for the battle rewards. On
 * creation it also shows a new icon when any monster or jewel was won.
 */
using DG.Tweening;
using UnityEngine;
using PB;
using UnityEngine.UI;

public class UIBattleResultRewardPVE : BaseUIBattleResultRewardPVEView
{
    public static UIBattleResultRewardPVE inst = null;
    public UIBattleResultRewardPVE()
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


        // new monster alert
        {
            bool bIsShowAlert = false;
            var data = GameData.getInst().battleStatus;
            // A null list counts as empty. Monsters are checked first and jewels only when there
            // are no monsters, so the icon shows if either list has an entry.
            if( null != data.randomReward.monsterReward && data.randomReward.monsterReward.Count > 0 )
            {
                bIsShowAlert = true;
            }
            else if( null != data.randomReward.jewelRewards && data.randomReward.jewelRewards.Count > 0 )
            {
                bIsShowAlert = true;
            }
            else {
                bIsShowAlert = false;
            }
            // The icon is looked up by this path under the view's transform, so the prefab must
            // keep ComBattleResultLeft/monster/newIcon.
            Image newImage = BaseTools.FindProperty<Image>( transform, "ComBattleResultLeft/monster/newIcon" );
            newImage.gameObject.SetActive( bIsShowAlert );
        }
    }
    protected override void OnStarted()
    {
        UIBoxReward box = ViewMgr.Open<UIBoxReward>( null, true );
        box.initBattleReward();

    }
}
