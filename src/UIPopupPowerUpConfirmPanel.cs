/*
 * Confirms feeding material monsters to a target monster to power it up. The caller passes the
 * target and materials to setMonster, which fills the cards, collects the material ids and shows
 * the gold cost. Confirm then hands those ids to eatToPowerUp, closes the popup and refreshes
 * UIMonsterPowerup, while Cancel only closes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using PB;

public class UIPopupPowerUpConfirmPanel : BaseUIPopupPowerUpConfirmPanelView, IForward, IModalless
{
    private BeanMonster _targetMonster;
    private List<ComMonsterCard> _materialItems;
    private int[] _foodIdList;

    protected override void OnCreated()
    {
        base.OnCreated();

        // Materials fill the slots in the order they are listed here.
        _materialItems = new List<ComMonsterCard>();
        _materialItems.Add(mSourceMonsterItem1);
        _materialItems.Add(mSourceMonsterItem2);
        _materialItems.Add(mSourceMonsterItem3);
        _materialItems.Add(mSourceMonsterItem4);
        _materialItems.Add(mSourceMonsterItem5);
    }

    public void onMaskClick()
    {
    }

    protected override void OnAppearEffect(Action effectEndCallBack)
    {
        // Grows from 90% to full scale in 0.3 s with an overshooting ease; the callback, when
        // given, runs at the end.
        transform.localScale = new Vector3(0.9f, 0.9f, 1.0f);
        Tweener tw = transform.DOScale(new Vector3(1f, 1f, 1), 0.3f);
        tw.SetEase(DG.Tweening.Ease.OutBack);
        if (effectEndCallBack != null)
        {
            tw.OnComplete(effectEndCallBack.Invoke);
        }
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == mCancelBtn.gameObject)
        {
            ViewMgr.Close<UIPopupPowerUpConfirmPanel>();
        }
        else if (go == mConfirmBtn.gameObject)
        {
            // Relies on setMonster having run first, since _targetMonster and _foodIdList are set
            // only there.
            _targetMonster.eatToPowerUp(_foodIdList);
            ViewMgr.Close<UIPopupPowerUpConfirmPanel>();
            ViewMgr.Get<UIMonsterPowerup>().flushData();
        }
    }

    protected override void OnStarted()
    {
        mTitleTxt.text = LangManager.inst.getText("POWER_UP_CONFIRM_PANEL_TITLE_LABEL");
        ViewMgr.setButtonLabel(mConfirmBtn, LangManager.inst.getText("POWER_UP_CONFIRM_PANEL_CONFIRM_BTN"));
        ViewMgr.setButtonLabel(mCancelBtn, LangManager.inst.getText("POWER_UP_CONFIRM_PANEL_CANCEL_BTN"));
    }

    public void setMonster(BeanMonster targetMonster, List<BeanMonster> materials)
    {
        _targetMonster = targetMonster;
        mTargetMonsterItem.setBeanMonster(_targetMonster, null);
        mTargetNameTxt.text = IconMgr.getDisplayName(_targetMonster.typeId);

        _foodIdList = new int[materials.Count];
        // Loops over the five slots; slots past the material count are cleared with null, so cards
        // from an earlier call do not stay.
        for (int i = 0; i < _materialItems.Count; i++)
        {
            if (i < materials.Count)
            {
                _foodIdList[i] = materials[i].id;
                _materialItems[i].setBeanMonster(materials[i], null);
            }
            else
            {
                _materialItems[i].setBeanMonster(null, null);
            }
        }

        // Stays 0 if the eat cost for the target's star has no gold entry.
        mCostTxt.text = "0";
        List<PropertyItemBean> cost = GamePropertyPool.inst.beanData.configMonsterEatXP.getEatCost(targetMonster.star);
        for (int i = 0; i < cost.Count; i++)
        {
            if (cost[i].id == (int)ItemID.GOLD)
            {
                // Gold per material times the material count, so 100 gold and 3 materials show
                // 300; only the first gold entry counts.
                mCostTxt.text = (cost[i].count * materials.Count).ToString();
                break;
            }
        }
    }

    protected override void OnClosed()
    {
    }
}
