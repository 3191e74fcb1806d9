/*
 * Runs the expedition screen. On start it binds the energy, gold and jewel displays. It then puts
 * a new mission entry into each child slot of the mission container, and each entry's state
 * depends on the player's highest expedition level. Opening dispatches an event, and back resumes
 * the instance map before this view closes.
 */
using UnityEngine;
using PB;
using ProtoBuf;

public class UINormalExpedition : BaseUINormalExpeditionView
{
    public UINormalExpedition()
    {
    }

    protected override void OnCreated()
    {
        base.OnCreated();
    }

    protected override void OnOpened()
    {
        GameEventListener.inst.dispatchEvent(GameEvent.UI_NORMAL_EXPEDITION_OPENED, null);

        base.OnOpened();
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == mBtnBack.gameObject)
        {
            // Brings back the instance map, which deactivated itself when it opened this view.
            ViewMgr.Get<UINormalInstanceMap>().resume();
            ViewMgr.Close<UINormalExpedition>(null, true);
        }
    }

    protected override void OnStarted()
    {
        mComResourceEnergy.GetComponent<ComResourceEntry>().setResource(ResourceType.Energy);
        mComResourceCoin.GetComponent<ComResourceEntry>().setResource(ResourceType.Gold);
        mComResourceDiamond.GetComponent<ComResourceEntry>().setResource(ResourceType.Jewel);

        ModelExpedition modelExpedition = GameUser.inst.modelExpedition;
        ConfigExpedition configData = GamePropertyPool.inst.beanData.configExpedition;

        // The number of missions comes from the placed child slots, not from config data.
        int containerCount = mMissionContainer.childCount;

        for(int i = 0; i < containerCount; i++)
        {
            GameObject missionEntry = AllPrefabs.inst.instantiateGameObject("ComExpeditionMission");
            missionEntry.transform.SetParent(mMissionContainer.GetChild(i), false);

            // Slots below maxLevel get state 0, the slot at maxLevel gets 1, and later slots get
            // -1. The second argument is the 1-based mission number. With maxLevel 2, slots 0 and
            // 1 get 0, slot 2 gets 1 and slot 3 gets -1.
            if(i < modelExpedition.maxLevel)
            {
                missionEntry.GetComponent<ComExpeditionMission>().init(0, i + 1);
            }
            else if(i == modelExpedition.maxLevel)
            {
                missionEntry.GetComponent<ComExpeditionMission>().init(1, i + 1);
            }
            else
            {
                missionEntry.GetComponent<ComExpeditionMission>().init(-1, i + 1);
            }
        }
    }

	void Update () {
	}
}
