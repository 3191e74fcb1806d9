/*
 * Plays the result of a monster power-up. powerup shows up to five material cards, renders the
 * monster into a render texture and fills the labels and progress bar. It also takes a snapshot of
 * power, HP, attack, defense and crit values, and starts the Animation after half a second.
 * doProgressMove tweens power from the snapshot to the bean's current value through currentPower.
 * currentPower moves the bar, and when a new hundred is reached it swaps the power icon and fires
 * effects. doProgressMove also adds before/after stat rows. Old and new values differ only if the
 * bean's fields change between powerup and doProgressMove.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIAnimPowerup : BaseUIAnimPowerupView, IBackground, IUniqueLayer
{
    private BeanMonster _bean;
    private List<BeanMonster> _materials;
    private Animation _anim;
    private ComDemoToRenderTexture _crt;
    /// <summary>
    /// These stat fields are the snapshots from powerup, compared with the bean's live values in
    /// doProgressMove.
    /// </summary>
    private int _powerBefore;
    private int _hpBefore;
    private int _atkBefore;
    private int _defBefore;
    private float _critBefore;
    private float _critChanceBefore;
    /// <summary>
    /// Last power value passed in by the tween.
    /// </summary>
    private float _current;

    /// <summary>
    /// Highest power hundred shown so far; currentPower raises it as floor(value/100) grows.
    /// </summary>
    private int _currentPower;

    public void onAppear()
    {
        gameObject.SetActive(true);
    }

    public void onDisappear()
    {
        gameObject.SetActive(false);
    }

    protected override void OnAppearEffect(Action effectEndCallBack)
    {
        // The contents start 800 units below and slide up over 0.3 s after a 0.1 s delay; the
        // callback at 0.5 s comes after the slide ends.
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
        forceCloseOverlay(0.2f);
        if (null != effectEndCallBack)
            RpcProxyDelegator.getInst().delayCall(0.5f, effectEndCallBack);
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == mOkBtn.gameObject)
        {
            ViewMgr.Close<UIAnimPowerup>();
        }
    }

    protected override void OnCreated()
    {
        base.OnCreated();
    }

    protected override void OnOpened()
    {
        base.OnOpened();
        // The OK button keeps this tutorial name while the animation runs; playAnim renames it
        // once the animation stops.
        ComTutorialName.setName(mOkBtn.gameObject, "nan", true);
    }

    public void powerup(BeanMonster monster, List<BeanMonster> materials)
    {
        SetBackgroundOverlay("bg_" + monster.configMonster.monsterType.ToLower());
        _bean = monster;
        _materials = new List<BeanMonster>();

        // There are five fixed containers, cardContainer1 to cardContainer5. Materials past the
        // fifth are ignored. With three materials, containers 1–3 are refilled and 4–5 hidden.
        for (int i = 0; i < 5; i++)
        {
            var tf = mContents.transform.Find("cardContainer" + (i + 1));
            if (i < materials.Count)
            {
                _materials.Add(materials[i]);
                tf.gameObject.SetActive(true);
                for (int j = 0; j < tf.childCount; j++)
                {
                    GameObject.Destroy(tf.GetChild(j).gameObject);
                }
                // Looks up the same container again by name and adds a fresh card to it.
                var monsterCard = ViewMgr.addComponentToContainer<ComMonsterCard>(mContents.transform.Find("cardContainer" + (i + 1)));
                monsterCard.setBeanMonster(_materials[i]);
            }
            else
            {
                tf.gameObject.SetActive(false);
            }
        }

        changeDemo(_bean.configMonster.prefab);
        _anim = mContents.gameObject.GetComponent<Animation>();
        // The animation starts 0.5 s later, matching the time of the appear callback.
        RpcProxyDelegator.getInst().delayCall(0.5f, () =>
        {
	        startPlayAnim();	        
        });

	    float progress = 0;
        // The bar shows progress within the current hundred: power 237 fills 0.37. At 500 or more
        // it stays full.
        if (_bean.power >= 500)
        {
            progress = 1;
        }
        else
        {
            progress = (_bean.power%100)/100f;
        }
        mProgressTxt.text = (progress*100) + "%";
        mProgressBar.value = progress;
	    IconMgr.setIconInImage(mTypeIcon, IconMgr.getElementIconLogoName(_bean.configMonster.monsterType), false, true);
	    IconMgr.setIconInImage(mPositionIcon, IconMgr.getMonsterDutyIcon(_bean.configMonster.duty), false, true);
	    mTypeLabel.text = LangManager.inst.getText("MONSTER_MODIFIER_TYPE_" + _bean.configMonster.monsterType.ToUpper());
	    mPositionLabel.text = LangManager.inst.getText("MONSTER_DUTY_" + _bean.configMonster.duty);
	    mNameLabel.text = IconMgr.getDisplayName(_bean.typeId);
        mNameLabel.color = ComMonsterCard.getTierColor(_bean.configMonster.tier, 1);
        mTierLabel.text = "(" + LangManager.inst.getText("TIER_HERO_" + _bean.configMonster.tier) + ")";
        mTierLabel.color = ComMonsterCard.getTierColor(_bean.configMonster.tier, 1);
	    // This snapshot is where doProgressMove's tween starts.
	    _powerBefore = _bean.power;

	    IconMgr.setIconInImage(mPowerIcon, IconMgr.getMonsterPowerIcon(_bean.powerLevel), true, true);
        // Seeded from powerLevel; currentPower compares it against floor(value/100) to detect a
        // new hundred.
        _currentPower = _bean.powerLevel;

	    _hpBefore = _bean.hp;
	    _atkBefore = _bean.attack;
	    _defBefore = _bean.defense;
        _critBefore = _bean.critDmgMultiple;
        _critChanceBefore = _bean.critChance;
    }

    private void startPlayAnim()
    {
        StartCoroutine(playAnim());
    }

    private IEnumerator playAnim()
    {
        _anim.Play();
        // Yields once per frame until the Animation stops, then gives the OK button its tutorial
        // name.
        while (_anim.isPlaying)
        {
            yield return false;
        }
        ComTutorialName.setName(mOkBtn.gameObject, "_ui_anim_powerup_ok_", true);
    }

    public void doProgressMove()
    {
        int power = _powerBefore;
        int powerAfter = _bean.power;
        // Every frame for 1.5 s the tween passes an interpolated value to currentPower, moving
        // from the snapshot to the live power.
        DOTween.To(currentPower, power, powerAfter, 1.5f);

        var propertyIcon = ViewMgr.addComponentToContainer<ComPropertyPowerupIcon>(mPropertyContainer);
        // Integer division turns power into hundreds: 237 becomes 2.
        propertyIcon.setContent(power/100, powerAfter/100);

        // Each call appends a new row to mPropertyContainer; nothing here clears earlier rows.
        var propertyHp = ViewMgr.addComponentToContainer<ComPropertyPowerupText>(mPropertyContainer);
        propertyHp.setContent(LangManager.inst.getText("MONSTER_PROPERTY_LABEL_HP"), _hpBefore.ToString(), _bean.hp.ToString());
        var propertyAtk = ViewMgr.addComponentToContainer<ComPropertyPowerupText>(mPropertyContainer);
        propertyAtk.setContent(LangManager.inst.getText("MONSTER_PROPERTY_LABEL_ATK"), _atkBefore.ToString(), _bean.attack.ToString());
        var propertyDef = ViewMgr.addComponentToContainer<ComPropertyPowerupText>(mPropertyContainer);
        propertyDef.setContent(LangManager.inst.getText("MONSTER_PROPERTY_LABEL_DEF"), _defBefore.ToString(), _bean.defense.ToString());
        var propertyCritical = ViewMgr.addComponentToContainer<ComPropertyPowerupText>(mPropertyContainer);
        propertyCritical.setContent(LangManager.inst.getText("MONSTER_PROPERTY_LABEL_CRITICAL"), _critBefore.ToString(), _bean.critDmgMultiple.ToString());
        var propertyHit = ViewMgr.addComponentToContainer<ComPropertyPowerupText>(mPropertyContainer);
        propertyHit.setContent(LangManager.inst.getText("MONSTER_PROPERTY_LABEL_HIT_CHANCE"), _critChanceBefore.ToString(), _bean.critChance.ToString());
    }

    public void currentPower(float value)
    {
        _current = value;
        float progress = 0;
        // Uses the same within-a-hundred rule as powerup, applied to the tweened value.
        if (_current >= 500)
        {
            progress = 1;
        }
        else
        {
            progress = (_current%100)/100f;
        }
        // Fires once per frame that reaches a higher hundred. A tween from 180 to 320 triggers at
        // 200 and at 300, or only once if a single frame jumps past both.
        if (_currentPower < Mathf.Floor(_current/100f))
        {
            _currentPower = (int) Mathf.Floor(_current/100f);
            mNameLabel.text = IconMgr.getDisplayName(_bean.typeId);
            IconMgr.setIconInImage(mPowerIcon, IconMgr.getMonsterPowerIcon(_currentPower), true, true);

            playLevelUpEffect();
        }
        // The int cast truncates, so 0.375 shows as 37%.
        mProgressTxt.text = (int)(progress * 100) + "%";
        mProgressBar.value = progress;
    }

    private void playLevelUpEffect()
    {
        // The int Range excludes its upper bound, so the prefab suffix is 1 or 2. The offset is
        // set before parenting, and SetParent with false keeps it as a local offset inside
        // mEffectContainer.
        var fx = AllPrefabs.inst.instantiateGameObject("fx_ui_Fireworks_" + UnityEngine.Random.Range(1, 3));
        fx.transform.localPosition = new Vector3((UnityEngine.Random.Range(-60, 60)), UnityEngine.Random.Range(80, 130));
        fx.transform.SetParent(mEffectContainer, false);
        _crt.trigger("relax");
        ComLevelupText.showLevelupAt(mProgressTxt.transform, LangManager.inst.getText("POWER_UP_LEVEL_UP_LABEL"));
    }

    private void changeDemo(string prefab)
    {
        // The render texture object is created once and reused; each call only adds the demo
        // again.
        if (null == _crt)
        {
            _crt = ComDemoToRenderTexture.create(480, 600, true, "ComDemoToRenderTexture");
        }
        _crt.addDemo(_bean.configMonster);

        var raw = mDemoContainer.GetComponent<RawImage>();
        raw.texture = _crt.renderTexture;
    }

    protected void OnDestroy()
    {
        // The render texture object lives outside this view and is destroyed along with it.
        if (null != _crt)
        {
            Destroy(_crt.gameObject);
        }
    }
    
    protected override void OnStarted()
    {
        mTitleTxt.text = LangManager.inst.getText("ANIMATION_MONSTER_POWERUP_TITLE");
    }
}
