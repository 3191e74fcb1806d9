/*
 * Shows a monster transcending by consuming a material monster. transcend writes the old level and
 * the new level limit, renders both monsters into two render textures and starts the Animator. The
 * main monster's platform stays hidden until doShowLevel shows it. Both render textures are
 * created together and destroyed with the view. The OK button closes the view, and the contents
 * slide up on opening and down on closing.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UIAnimTranscend : BaseUIAnimTranscendView, IBackground
{
    private BeanMonster _bean;
    private Animator _anim;
    private BeanMonster _material;
    private ComDemoToRenderTexture _crt1;
    private ComDemoToRenderTexture _crt2;

    /// <summary>
    /// The slide lasts 0.3 s after a 0.1 s delay and ends before the 0.5 s callback.
    /// </summary>
    protected override void OnAppearEffect(System.Action effectEndCallBack)
    {
        var localPos = mContents.transform.localPosition;
        mContents.transform.localPosition = new Vector3(localPos.x,localPos.y - 800, localPos.z);
        var tw1 = mContents.transform.DOLocalMoveY(localPos.y, 0.3f);
        tw1.SetDelay(0.1f);
        if (null != effectEndCallBack)
            RpcProxyDelegator.getInst().delayCall(0.5f, effectEndCallBack);
        ;
    }

    protected override void OnDisappearEffect(System.Action effectEndCallBack)
    {
        var localPos = mContents.transform.localPosition;
        mContents.transform.localPosition = new Vector3(localPos.x, localPos.y, localPos.z);
        var tw1 = mContents.transform.DOLocalMoveY(localPos.y - 800, 0.3f);
        tw1.SetDelay(0.1f);
        if(null != effectEndCallBack)
            RpcProxyDelegator.getInst().delayCall(0.5f, effectEndCallBack);
        ;
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == mOkBtn.gameObject)
        {
            ViewMgr.Close<UIAnimTranscend>();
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
    
	public void transcend(BeanMonster bean, BeanMonster material, int levelBefore)
	{
	    _bean = bean;
		_material = material;
		
        // The old level comes from the caller; the new value is the bean's maxLimitLevel.
        mLevelTxt.text = levelBefore.ToString();
        mLevelNext.text = _bean.maxLimitLevel.ToString();
		
		changeDemo();

        _anim = mContents.gameObject.GetComponent<Animator>();
        _anim.SetTrigger("start");
	}
	
    public void doShowLevel()
    {
        _crt1.showPlatform();
    }
	
    private void changeDemo()
    {
        // Both objects are made in one branch, so _crt2 is set whenever _crt1 is; OnDestroy relies
        // on this.
        if (null == _crt1)
        {
            _crt1 = ComDemoToRenderTexture.create(480, 600, false, "ComDemoToRenderTexture");
            _crt2 = ComDemoToRenderTexture.create(480, 600, false, "ComDemoToRenderTexture");
        }
        _crt1.addDemo(_bean.configMonster);
        _crt2.addDemo(_material.configMonster);

        var raw1 = mMonsterContainer1.GetComponent<RawImage>();
        raw1.texture = _crt1.renderTexture;
        // Hidden here and shown again by doShowLevel.
        _crt1.hidePlatform();
        var raw2 = mMonsterContainer2.GetComponent<RawImage>();
        raw2.texture = _crt2.renderTexture;

    }

    protected void OnDestroy()
    {
        if (null != _crt1)
        {
            Destroy(_crt1.gameObject);
            Destroy(_crt2.gameObject);
        }
    }
    
    protected override void OnStarted()
    {
        mTitleTxt.text = LangManager.inst.getText("ANIMATION_MONSTER_TRANSCEND_TITLE");
        // A fixed background, not one chosen by monster type.
        SetBackgroundOverlay("monsterList_bg");
    }
}
