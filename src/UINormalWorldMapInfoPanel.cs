/*
 * Fills a world-map mission info panel with a mission's fixed rewards and random collectible
 * rewards, and closes it from the close button or a mask click. OnOpened hides all four reward
 * slots, so only the slots matched by a reward id in setContent show. setContent then rebuilds the
 * collectible list from a prefab, one item per random reward. The panel pops in with a short scale
 * tween when it appears.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using PB;
using VALRARIX;
using DG.Tweening;

public class UINormalWorldMapInfoPanel : BaseUINormalWorldMapInfoPanelView, IForward, IModalless
{
    public UINormalWorldMapInfoPanel()
    {
    }

    public void onMaskClick()
    {
        ViewMgr.Close<UINormalWorldMapInfoPanel>();
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == mCloseBtn.gameObject)
        {
            ViewMgr.Close<UINormalWorldMapInfoPanel>();
        }
    }

    protected override void OnOpened()
    {
        base.OnOpened();
        mComRewardItem_1.gameObject.SetActive(false);
        mComRewardItem_2.gameObject.SetActive(false);
        mComRewardItem_3.gameObject.SetActive(false);
        mComRewardItem_4.gameObject.SetActive(false);
    }

    protected override void OnAppearEffect(Action effectEndCallBack)
    {
        // Starts at 90% scale and tweens to full size over 0.3 seconds; OutBack overshoots
        // slightly past 1.0 before it settles.
        transform.localScale = new Vector3(0.9f, 0.9f, 1.0f);

        var twnr = transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.3f);
        twnr.SetEase(Ease.OutBack);

        // The callback runs only when the tween completes, so callers waiting on it see the panel
        // at full scale.
        if (effectEndCallBack != null)
        {
            twnr.OnComplete(new TweenCallback(effectEndCallBack));
        }
    }

    /// <summary>
    /// Each reward id 1 to 4 maps to its own fixed slot; any other id is skipped with no error.
    /// Collectibles from an earlier call are removed before the new ones are added.
    /// </summary>
    public void setContent(ConfigMission mission)
    {
        mRewardTxt.text = "Resource:";
        mCollectibleTxt.text = "Collectible:";
        for (int j = 0; j < mission.rewards.Count; j++)
        {
            PropertyItemBean bean = mission.rewards[j];
            switch (bean.id)
            {
                case 1:
                    mComRewardItem_1.gameObject.SetActive(true);
                    mComRewardItem_1.setItem(bean);
                    break;
                case 2:
                    mComRewardItem_2.gameObject.SetActive(true);
                    mComRewardItem_2.setItem(bean);
                    break;
                case 3:
                    mComRewardItem_3.gameObject.SetActive(true);
                    mComRewardItem_3.setItem(bean);
                    break;
                case 4:
                    mComRewardItem_4.gameObject.SetActive(true);
                    mComRewardItem_4.setItem(bean);
                    break;
            }
        }
        int collectibelCount = 0;
        Transform collectibleRoot = mCollectibeContainer.gameObject.transform;
        // Walks the children from last to first because each detach shifts the indices of the
        // children that remain.
        for (int c = collectibleRoot.childCount - 1; c >= 0; c--)
        {
            GameObject oldItem = collectibleRoot.GetChild(c).gameObject;
            // Destroy is deferred to the end of the frame, so detaching first takes the old item
            // out of the container at once and keeps it out of childCount and layout next to the
            // new items.
            oldItem.transform.SetParent(null, false);
            UnityEngine.Object.Destroy(oldItem);
        }
        for (int l = 0; l < mission.randomRewards.Count; l++)
        {
            PB.PropertyItemRateBean bean = mission.randomRewards[l];
            // Each random reward gets a fresh instance; items from an earlier call were
            // cleared above.
            GameObject gotmp = AllPrefabs.inst.instantiateGameObject("ComRewardCollectibleItem");
            gotmp.transform.SetParent(mCollectibeContainer.gameObject.transform, false);
            // Resets the scale after parenting so each item shows at its prefab size inside the
            // container.
            gotmp.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            gotmp.GetComponent<ComRewardCollectibleItem>().setCollectible(bean.id);
            collectibelCount++;
        }
        // The scrollbar shows only when there are four or more collectibles: 3 random rewards hide
        // it, and 4 show it.
        if (collectibelCount < 4)
        {
            mCollectibleScrollbar.gameObject.SetActive(false);

        }
        else {
            mCollectibleScrollbar.gameObject.SetActive(true);

        }
    }
}
