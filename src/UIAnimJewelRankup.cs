/*
 * Shows the result screen when a jewel ranks up. setOriginJewel builds the jewel preview and hides
 * all six star slots. rankup writes the jewel's name and effect lines, and doShowStar,
 * doChangeDemo and doShowTextSpark play the star pop-in, rebuild the preview and sparkle the
 * title. setOriginJewel must run before doShowStar because it creates the star list. The star
 * count comes from whichever bean was stored last. Opening has no motion, closing slides the
 * contents down, and the OK button closes the view.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIAnimJewelRankup : BaseUIAnimJewelRankupView
{
    private BeanJewel _bean;
    private List<GameObject> _stars;

    protected override void OnAppearEffect(Action effectEndCallBack)
    {
        if (null != effectEndCallBack)
            effectEndCallBack();
        ;
    }

    protected override void OnDisappearEffect(Action effectEndCallBack)
    {
        var localArr = mContents.transform.localPosition;
        mContents.transform.localPosition = new Vector3(localArr.x, localArr.y, localArr.z);
        // The slide waits 0.1 s and lasts 0.3 s, so it ends at 0.4 s and the 0.5 s callback fires
        // after it finishes.
        var tw1 = mContents.transform.DOLocalMoveY(localArr.y - 800, 0.3f);
        tw1.SetDelay(0.1f);
        if (null != effectEndCallBack)
            RpcProxyDelegator.getInst().delayCall(0.5f, effectEndCallBack);
        ;
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == mOkBtn.gameObject)
        {
            ViewMgr.Close<UIAnimJewelRankup>();
        }
        ;
    }

    protected override void OnCreated()
    {
        base.OnCreated();
    }

    protected override void OnOpened()
    {
        base.OnOpened();
    }
    
    public void setOriginJewel(BeanJewel jewel)
    {
        _bean = jewel;
        // setDemo reads _bean, so the bean is stored before the preview is built.
        setDemo();

        _stars = new List<GameObject>();
        _stars.Add(mStar1.gameObject);
        _stars.Add(mStar2.gameObject);
        _stars.Add(mStar3.gameObject);
        _stars.Add(mStar4.gameObject);
        _stars.Add(mStar5.gameObject);
        _stars.Add(mStar6.gameObject);

        // Every slot starts hidden; doShowStar later reveals only the first _bean.star of them.
        for (int i = 0; i < _stars.Count; i++)
        {
            _stars[i].SetActive(false);
        }
    }

	public void rankup(BeanJewel bean)
	{
        _bean = bean;
	    mNameTxt.text = LangManager.inst.getText("ITEM_NAME_" + bean.typeId);
        // Type 0 shows three lines, with the crit factors scaled by 100, so 0.5 prints as 50%.
        // Type 1 hides the first label and shows defense and HP. Any other type leaves the labels
        // as they were.
        if (_bean.type == 0)
        {
            mEffectLabel1.gameObject.SetActive(true);
            mEffectLabel1.text = LangManager.inst.getText("JEWEL_EFFECT_ATTACK", _bean.totalEffect.attackK);
            mEffectLabel2.text = LangManager.inst.getText("JEWEL_EFFECT_CRITICAL_RATE", (_bean.totalEffect.criticalChanceK*100) + "%");
            mEffectLabel3.text = LangManager.inst.getText("JEWEL_EFFECT_CRITICAL_HIT", (_bean.totalEffect.criticalDamageK*100) + "%");
        }
        else if (_bean.type == 1)
        {
            mEffectLabel1.gameObject.SetActive(false);
            mEffectLabel2.text = LangManager.inst.getText("JEWEL_EFFECT_DEFENSE", _bean.totalEffect.defenseK);
            mEffectLabel3.text = LangManager.inst.getText("JEWEL_EFFECT_HP", _bean.totalEffect.hpK);
        }
	}
	
    public void doShowStar()
    {
        // _bean.star must not exceed six, the number of slots in _stars.
        for (int i = 0; i < _bean.star; i++)
        {
            // The slot's first child is the star graphic. It starts hidden at scale 3, then after
            // 0.2*i s it shrinks to 1 over 0.13 s and gets a spark, so star 0 pops at 0 s and star
            // 2 at 0.4 s.
            var star = _stars[i].transform.GetChild(0).gameObject;
            star.transform.localScale = new Vector3(3,3,3);
            star.SetActive(false);
            // Captured per iteration so each delayed callback parents its spark to its own slot.
            var parent = _stars[i].transform;
            RpcProxyDelegator.getInst().delayCall(0.2f*i, () =>
            {
                star.transform.DOScale(1, 0.13f);
                star.SetActive(true);
                var spark = AllPrefabs.inst.instantiateGameObject("fx_ui_starspark");
                spark.transform.SetParent(parent, false);
            });
            // The slot turns on at once while its star graphic stays hidden until its delay runs
            // out.
            _stars[i].SetActive(true);
        }
    }

    public void doChangeDemo()
    {
        setDemo();
    }

    private void setDemo()
    {
        // Unity's Destroy is deferred to the end of the frame, so the old preview is gone only
        // after the new one is added below.
        for (int i = 0; i < mJewelContainer.childCount; i++)
        {
            GameObject.Destroy(mJewelContainer.GetChild(i).gameObject);
        }
        var jewel = ViewMgr.addComponentToContainer<ComJewelEntity>(mJewelContainer);
        jewel.setJewel(_bean);
        // FitInParent scales the preview to fit the container while keeping its aspect ratio.
        jewel.gameObject.AddComponent<AspectRatioFitter>().aspectMode = AspectRatioFitter.AspectMode.FitInParent;
    }

    public void doShowTextSpark()
    {
        var sparl2 = AllPrefabs.inst.instantiateGameObject("fx_ui_textspark");
        sparl2.transform.SetParent(mTitleTxt.transform, false);
    }

    protected void OnDestroy()
    {
    }
    
    protected override void OnStarted()
    {
        mTitleTxt.text = LangManager.inst.getText("ANIMATION_JEWEL_RANK_UP_TITLE");
    }
}
