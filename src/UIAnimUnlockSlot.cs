/*
 * Shows a monster slot being unlocked by consuming another monster. unlock renders the monster and
 * the material into two render textures and starts the Animator. doShowSlot closes this view and,
 * if a monster detail view is open, tells it to unlock. The contents slide up on opening and down
 * on closing, with the callback after 0.5 s. There is no button handler here.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIAnimUnlockSlot : BaseUIAnimUnlockSlotView
{
    private BeanMonster _bean;
    private Animator _anim;
    private BeanMonster _material;
    private ComDemoToRenderTexture _crt1;
    private ComDemoToRenderTexture _crt2;

    protected override void OnAppearEffect(Action effectEndCallBack)
    {
        var localPos = mContents.transform.localPosition;
        mContents.transform.localPosition = new Vector3(localPos.x, localPos.y - 800, localPos.z);
        var tw1 = mContents.transform.DOLocalMoveY(localPos.y, 0.3f);
        tw1.SetDelay(0.1f);
        if (null != effectEndCallBack)
            RpcProxyDelegator.getInst().delayCall(0.5f, effectEndCallBack);
    }

    protected override void OnDisappearEffect(Action effectEndCallBack)
    {
        var localPos = mContents.transform.localPosition;
        mContents.transform.localPosition = new Vector3(localPos.x, localPos.y, localPos.z);
        var tw1 = mContents.transform.DOLocalMoveY(localPos.y - 800, 0.3f);
        tw1.SetDelay(0.1f);
        if (null != effectEndCallBack)
            RpcProxyDelegator.getInst().delayCall(0.5f, effectEndCallBack);
    }

    protected override void OnCreated()
    {
        base.OnCreated();
    }

    protected override void OnOpened()
    {
        base.OnOpened();
    }

    /// <summary>
    /// Both beans must be set before changeDemo, which reads their configs.
    /// </summary>
    public void unlock(BeanMonster bean, BeanMonster material)
    {
        _bean = bean;
        _material = material;

        changeDemo();

        _anim = mContents.gameObject.GetComponent<Animator>();
        _anim.SetTrigger("start");
    }

    public void doShowSlot()
    {
        // This view closes first, then the detail view, if one exists, is told to unlock.
        ViewMgr.Close<UIAnimUnlockSlot>();
        if(ViewMgr.Exist<UIMonsterDetail>())
        {
            ViewMgr.Get<UIMonsterDetail>().unlockByEatMonster();
        }
    }

    private void changeDemo()
    {
        // Both render textures are created together on the first call and reused on later calls.
        if (null == _crt1)
        {
            _crt1 = ComDemoToRenderTexture.create(480, 600, false, "ComDemoToRenderTexture");
            _crt2 = ComDemoToRenderTexture.create(480, 600, false, "ComDemoToRenderTexture");
        }
        _crt1.addDemo(_bean.configMonster);
        _crt2.addDemo(_material.configMonster);

        var raw1 = mMonsterContainer1.GetComponent<RawImage>();
        raw1.texture = _crt1.renderTexture;
        var raw2 = mMonsterContainer2.GetComponent<RawImage>();
        raw2.texture = _crt2.renderTexture;
    }

    protected void OnDestroy()
    {
        // _crt2 is created with _crt1, so checking one covers both.
        if (null != _crt1)
        {
            Destroy(_crt1.gameObject);
            Destroy(_crt2.gameObject);
        }
    }

    protected override void OnStarted()
    {
        mTitleTxt.text = LangManager.inst.getText("ANIMATION_MONSTER_UNLOCK_SLOT_TITLE");
    }
}
