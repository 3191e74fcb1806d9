/*
 * Drives the slide-in panel that lists a mission's fixed rewards and its collectibles. setContent
 * rebuilds both containers and then slides the panel in from x=1000 to x=400. closePanel reverses
 * this and deactivates the panel when the tween finishes. The close button does not call
 * closePanel directly; it asks UINormalMissionList to release the selected mission.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using PB;

public class ComWorldMapInfoPanel : ComponentBase {
    public GameObject bgImg;
    public GameObject rewardTxt;
    public GameObject closeBtn;

	public GameObject collectibleTxt;
	public GameObject collectibeContainer;
	public GameObject collectibleScrollbar;

    public Transform rewardContainer;
	// Use this for initialization
	void Start () {
        EventTriggerListener.Get(closeBtn).onClick = onButtonClick;
	}

    void onButtonClick(GameObject go) {
        if (go == closeBtn) {
            ViewMgr.Get<UINormalMissionList>().releaseSelectedMission();
        }
    }

    /// <summary>
    /// Snaps to x=400 first, so the 0.3 s move out to 1000 always starts from the open position,
    /// even if an open tween is still running.
    /// </summary>
    public void closePanel() {
        transform.localPosition = new Vector3(400, 0, 0);
        Tweener move = transform.DOLocalMoveX(1000f, 0.3f, false);
        move.OnComplete(() =>
        {
            this.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// Unity's Destroy is deferred until the end of the frame, so childCount does not shrink during
    /// these loops and each index stays valid.
    /// </summary>
    void clear() {
        for (int i = 0; i < rewardContainer.childCount; i++) {
            Destroy(rewardContainer.GetChild(i).gameObject);
        }
		for (int i = 0; i < collectibeContainer.transform.childCount; i++) {
			Destroy (collectibeContainer.transform.GetChild (i).gameObject);
		}
    }

	/// <summary>
	/// Expected to be called again for each new mission. It clears the old rows first so rewards
	/// from the previous mission do not pile up.
	/// </summary>
	public void setContent(ConfigMission mission) {
        clear();
        rewardTxt.GetComponent<Text>().text = LangManager.inst.getText("WORLD_MAP_INFO_RESOURCE");
		collectibleTxt.GetComponent<Text> ().text = LangManager.inst.getText ("WORLD_MAP_INFO_COLLECTIBLE");
        foreach (PropertyItemBean item in mission.rewards) {
            // Rewards of the NICK_NAME type are left out of the visible list.
            if (item.id == (int)PropertyTemplate.TYPE.NICK_NAME)
                continue;
            ComVictoryRewardItem com = ViewMgr.addComponentToContainer<ComVictoryRewardItem>("ComMissionRewardItem", rewardContainer);
            com.setItem(item, false);
        }

		int visibleItemCount = 0;

		int eliteCount = 0, eliteExp=0;
		int jewel = 0, jewelExp = 0;
		int essence = 0, essenceExp = 0;


		// initInfo totals elite, jewel and essence entries from the random rewards and returns
		// them through the ref locals. Each category that has a nonzero count gets exactly one
		// collectible row.
		ConfigMission.initInfo (mission.randomRewards, ref eliteCount, ref eliteExp, ref jewel, ref jewelExp, ref essence,	ref essenceExp,
		                       	mission.mapID, mission.id);
		if (eliteCount > 0)
		{
			GameObject collectitem=AllPrefabs.inst.instantiateGameObject ("ComRewardCollectibleItem");
			collectitem.transform.SetParent (collectibeContainer.transform,false);
			collectitem.transform.localScale = new Vector3 (1, 1, 1);
			collectitem.GetComponent<ComRewardCollectibleItem> ().setMonster (eliteCount, eliteExp);
			visibleItemCount++;
		}
		if(jewel >0)
		{
			GameObject collectitem=AllPrefabs.inst.instantiateGameObject ("ComRewardCollectibleItem");
			collectitem.transform.SetParent (collectibeContainer.transform,false);
			collectitem.transform.localScale = new Vector3 (1, 1, 1);
			collectitem.GetComponent<ComRewardCollectibleItem> ().setJewel (jewel, jewelExp);
			visibleItemCount++;
		}
		if(essence >0)
		{
			GameObject collectitem=AllPrefabs.inst.instantiateGameObject ("ComRewardCollectibleItem");
			collectitem.transform.SetParent (collectibeContainer.transform,false);
			collectitem.transform.localScale = new Vector3 (1, 1, 1);
			collectitem.GetComponent<ComRewardCollectibleItem> ().setEssence(essence, essenceExp);
			visibleItemCount++;
		}
		// Gold and food entries are not folded into the totals above; each one gets its own row
		// with its ID and count.
		foreach(PropertyItemRateBean item in mission.randomRewards)
		{
			if(item.id == (int)PropertyTemplate.TYPE.GOLD || IDToType.isFood(item.id))//gold
			{
				GameObject collectitem=AllPrefabs.inst.instantiateGameObject ("ComRewardCollectibleItem");
				collectitem.transform.SetParent (collectibeContainer.transform,false);
				collectitem.transform.localScale = new Vector3 (1, 1, 1);
				collectitem.GetComponent<ComRewardCollectibleItem> ().setGold(item.id,item.count);
				visibleItemCount++;
			}

		}
		if (visibleItemCount < 4)
		{
			collectibleScrollbar.SetActive (false);
		}
		else
		{
			collectibleScrollbar.SetActive (true);
		}
		collectibleScrollbar.SetActive (false);
        // The panel is activated before the tween, and the move starts from 1000, so it always
        // enters from off to the right, with an OutBack overshoot.
        gameObject.SetActive(true);
        transform.localPosition = new Vector3(1000, 0, 0);
        Tweener move = transform.DOLocalMoveX(400, 0.3f, false);
        move.SetEase(DG.Tweening.Ease.OutBack);
    }
}
