/*
 * Shows a monster rank-up. rankup sets the background from the monster type, renders the monster
 * into a render texture, fires the Animator's start trigger and hides the six star slots.
 * doShowStar, doChangeDemo and doShowTextSpark then pop the stars in with fireworks, re-add the
 * demo with its platform, and sparkle the title. rankup must run before doShowStar because it
 * creates the star list. Opening has no motion, closing slides the contents down, and the OK
 * button closes the view.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIAnimRankup : BaseUIAnimRankupView, IBackground
{
    private BeanMonster _bean;
    private ComDemoToRenderTexture _crt1;
    private Animator _anim;
    private List<GameObject> _stars;

    protected override void OnAppearEffect(Action effectEndCallBack)
    {
        if (null != effectEndCallBack)
            effectEndCallBack();
        ;
    }

    protected override void OnDisappearEffect(Action effectEndCallBack)
    {
        var localPos = mContents.transform.localPosition;
        mContents.transform.localPosition = new Vector3(localPos.x, localPos.y, localPos.z);
        var tw1 = mContents.transform.DOLocalMoveY(localPos.y - 800, 0.3f);
        tw1.SetDelay(0.1f);
        if (null != effectEndCallBack)
            RpcProxyDelegator.getInst().delayCall(0.5f, effectEndCallBack);
        ;
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == mOkBtn.gameObject)
        {
            ViewMgr.Close<UIAnimRankup>();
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
    
	public void rankup(BeanMonster bean)
	{
        SetBackgroundOverlay("bg_" + bean.configMonster.monsterType.ToLower());
		_bean = bean;

        setDemo();

	    _anim = mContents.gameObject.GetComponent<Animator>();
	    // The start trigger drives the Animator on the contents.
	    _anim.SetTrigger("start");

        _stars = new List<GameObject>();
        _stars.Add(mStar1.gameObject);
        _stars.Add(mStar2.gameObject);
        _stars.Add(mStar3.gameObject);
        _stars.Add(mStar4.gameObject);
        _stars.Add(mStar5.gameObject);
        _stars.Add(mStar6.gameObject);

        for (int i = 0; i < _stars.Count; i++)
        {
            _stars[i].SetActive(false);
        }
	}
	
    public void doShowStar()
    {
        // Stars pop in 0.2 s apart, as in the jewel view. _bean.star must not exceed the six
        // slots.
        for (int i = 0; i < _bean.star; i++)
        {
            var star = _stars[i].transform.GetChild(0).gameObject;
            star.transform.localScale = new Vector3(3,3,3);
            star.SetActive(false);
            var parent = _stars[i].transform;
            RpcProxyDelegator.getInst().delayCall(0.2f*i, () =>
            {
                star.transform.DOScale(1, 0.13f);
                star.SetActive(true);
                var spark = AllPrefabs.inst.instantiateGameObject("fx_ui_starspark");
                spark.transform.SetParent(parent, false);
            });
            _stars[i].SetActive(true);
        }

        // Five fireworks fire at random times between 0.1 and 2 s. j*200-400 spreads them across x
        // = -400, -200, 0, 200 and 400, plus jitter from -80 to 79, with y from 40 to 299.
        for (int i = 0; i < 5; i++)
        {
            // A per-iteration copy so each delayed callback sees its own column.
            var j = i;
            RpcProxyDelegator.getInst().delayCall(UnityEngine.Random.Range(0.1f, 2f), () =>
            {
                var fx = AllPrefabs.inst.instantiateGameObject("fx_ui_Fireworks_" + UnityEngine.Random.Range(1, 3));
                fx.transform.localPosition = new Vector3((j*200 - 400 + UnityEngine.Random.Range(-80, 80)),
                    UnityEngine.Random.Range(40, 300));
                fx.transform.SetParent(mContents.transform, false);

            });
        }
        // Plays the relax trigger on the rendered monster.
        _crt1.trigger("relax");
    }

    public void doChangeDemo()
    {
        _crt1.addDemo(_bean.configMonster);
        _crt1.showPlatform();
    }

    public void doShowTextSpark()
    {
        var sparl2 = AllPrefabs.inst.instantiateGameObject("fx_ui_textspark");
        sparl2.transform.SetParent(mTitleTxt.transform, false);
    }

    private void setDemo()
    {
        // The render texture object is created on the first call only and destroyed in OnDestroy.
        if (null == _crt1)
        {
            _crt1 = ComDemoToRenderTexture.create(480, 600, false, "ComDemoToRenderTexture");
        }
        _crt1.addDemo(_bean.configMonster);

        var raw = mMonsterContainer1.GetComponent<RawImage>();
        raw.texture = _crt1.renderTexture;
    }

    protected void OnDestroy()
    {
        if (null != _crt1)
        {
            Destroy(_crt1.gameObject);
        }
    }
    
    protected override void OnStarted()
    {
        mTitleTxt.text = LangManager.inst.getText("ANIMATION_MONSTER_RANK_UP_TITLE", string.Empty);
        // The name and tier sit on two lines, colored by tier; _bean must already be set.
        mNameTxt.text = IconMgr.getDisplayName(_bean.typeId) + "\n(" +
                        LangManager.inst.getText("TIER_HERO_" + _bean.configMonster.tier) + ")";
        mNameTxt.color = ComMonsterCard.getTierColor(_bean.configMonster.tier, 1);
    }
}
