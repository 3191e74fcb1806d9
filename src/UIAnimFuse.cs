/*
 * Plays the monster fusion result screen. fuse stores the base, material and result monsters,
 * renders the first two into textures, starts the animator and hides the star slots. The
 * doShowStar, doChangeDemo and doShowTextSpark steps then reveal stars, swap the first render to
 * the result monster and add effects. The main scene stage is paused while the panel appears and
 * resumed when OK is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using System;

public class UIAnimFuse : BaseUIAnimFuseView, IBackground, IForward {
    private BeanMonster _bean;
    private BeanMonster _material;
    private BeanMonster _result;
    private Animator    _anim;

    private ComDemoToRenderTexture  _crt1;
    private ComDemoToRenderTexture  _crt2;
    private List<GameObject>        _stars;
    
    /// <summary>
    /// The contents start 800 units below their place and slide up in 0.3 s after a 0.1 s delay.
    /// The callback fires at 0.5 s, after the 0.4 s slide has ended.
    /// </summary>
    protected override void OnAppearEffect(Action effectEndCallBack) {
        Vector3 orgPos = mContents.transform.localPosition;
        mContents.transform.localPosition = new Vector3(orgPos.x, orgPos.y - 800f, orgPos.z);
        Tweener tw = mContents.transform.DOLocalMoveY(orgPos.y, 0.3f);
        tw.SetDelay(0.1f);

        if (effectEndCallBack != null) {
            RpcProxyDelegator.getInst().delayCall(0.5f, effectEndCallBack);
        }

        if (ViewMgr.Exist<UIMainScene>()) {
            ViewMgr.Get<UIMainScene>().pauseStage();
        }
    }

    /// <summary>
    /// Mirrors the appear slide downward with the same timing. The stage is resumed by the OK
    /// button, not here.
    /// </summary>
    protected override void OnDisappearEffect(Action effectEndCallBack) {
        Vector3 orgPos = mContents.transform.localPosition;
        mContents.transform.localPosition = new Vector3(orgPos.x, orgPos.y, orgPos.z);
        Tweener tw = mContents.transform.DOLocalMoveY(orgPos.y - 800f, 0.3f);
        tw.SetDelay(0.1f);

        if (effectEndCallBack != null) {
            RpcProxyDelegator.getInst().delayCall(0.5f, effectEndCallBack);
        }
    }

    /// <summary>
    /// The Canvas components are removed from the monster containers and the platform before the
    /// view closes.
    /// </summary>
    protected override void OnButtonClick(GameObject go) {
        if (go == mOkBtn.gameObject) {
            if (ViewMgr.Exist<UIMainScene>()) {
                ViewMgr.Get<UIMainScene>().resumeStage(true);
            }

            Destroy(mMonsterContainer1.GetComponent<Canvas>());
            Destroy(mMonsterContainer2.GetComponent<Canvas>());
            Destroy(mPlatform.GetComponent<Canvas>());

            ViewMgr.Close<UIAnimFuse>();

        }
    }

    protected override void OnCreated() {
        base.OnCreated();
    }

    protected override void OnOpened() {
        base.OnOpened();
    }

    /// <summary>
    /// Must run before the do* steps, since they use the stored monsters, the render objects and
    /// the star list built here.
    /// </summary>
    public void fuse(BeanMonster bean, BeanMonster material, BeanMonster result) {
        _bean       = bean;
        _material   = material;
        _result     = result;

        setDemo();

        _anim = mContents.gameObject.GetComponent<Animator>();
        _anim.SetTrigger("start");

        // The six star slots are rebuilt and hidden on every call. doShowStar later shows only as
        // many as the result has.
        _stars = new List<GameObject>();
        _stars.Add(mStar1.gameObject);
        _stars.Add(mStar2.gameObject);
        _stars.Add(mStar3.gameObject);
        _stars.Add(mStar4.gameObject);
        _stars.Add(mStar5.gameObject);
        _stars.Add(mStar6.gameObject);

        for (int i = 0; i < _stars.Count; i++) {
            _stars[i].SetActive(false);
        }
    }

    /// <summary>
    /// Reveals one slot per result star, so the star count must not exceed the six slots. Each star
    /// begins hidden at scale 3 and, after a delay of 0.2 s × its index, shrinks to scale 1 over
    /// 0.13 s with a spark. For three stars the delays are 0, 0.2 and 0.4 s.
    /// </summary>
    public void doShowStar() {
        for (int i = 0; i < _result.star; i++) {
            GameObject star = _stars[i].transform.GetChild(0).gameObject;
            star.transform.localScale = new Vector3(3f, 3f, 3f);
            star.SetActive(false);
            // star and starContainer are declared inside the loop, so each delayed callback keeps
            // its own slot.
            Transform starContainer = _stars[i].transform;

            RpcProxyDelegator.getInst().delayCall(0.2f * i, () => {
                star.transform.DOScale(1f, 0.13f);
                star.SetActive(true);
                GameObject go = AllPrefabs.inst.instantiateGameObject("fx_ui_starspark");
                go.transform.SetParent(starContainer, false);
            });

            // The slot becomes visible at once; only its inner star waits for the delayed
            // callback.
            _stars[i].SetActive(true);
        }

        _crt1.trigger("relax");
    }

    public void doChangeDemo() {
        // The first render object switches from the base monster to the result monster.
        _crt1.addDemo(_result.configMonster);
        _crt1.showPlatform();
    }

    public void doShowTextSpark() {
        GameObject go = AllPrefabs.inst.instantiateGameObject("fx_ui_textspark");
        go.transform.SetParent(mTitleTxt.transform, false);
    }

    /// <summary>
    /// Both 480×600 render objects are created on the first call only and reused by later fuse
    /// calls. The RawImages are pointed at their textures every time.
    /// </summary>
    private void setDemo() {
        if (_crt1 == null) {
			_crt1 = ComDemoToRenderTexture.create(480, 600, false, "ComDemoToRenderTexture");
            _crt2 = ComDemoToRenderTexture.create(480, 600, false, "ComDemoToRenderTexture");
        }
        _crt1.addDemo(_bean.configMonster);
        _crt2.addDemo(_material.configMonster);

        RawImage ri1 = mMonsterContainer1.GetComponent<RawImage>();
        ri1.texture = _crt1.renderTexture;
        
        RawImage ri2 = mMonsterContainer2.GetComponent<RawImage>();
        ri2.texture = _crt2.renderTexture;
    }

    /// <summary>
    /// Checking _crt1 is enough because setDemo always creates both render objects together.
    /// </summary>
    protected void OnDestroy() {
        if (_crt1 != null) {
            UnityEngine.Object.Destroy(_crt1.gameObject);
            UnityEngine.Object.Destroy(_crt2.gameObject);
        }
    }

    protected override void OnStarted() {
        mTitleTxt.text = LangManager.inst.getText("ANIMATION_MONSTER_FUSE_TITLE");
        // The result's display name is followed by its localized tier on a second line, and the
        // text colour comes from that tier.
        mNameTxt.text = IconMgr.getDisplayName(_result.typeId) + "\n(" + LangManager.inst.getText("TIER_HERO_" + _result.configMonster.tier) + ")";
        mNameTxt.color = ComMonsterCard.getTierColor(_result.configMonster.tier, 1f);
        SetBackgroundOverlay("monsterList_bg");
    }
}
