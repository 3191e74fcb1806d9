/*
 * Plays the jewel power-up result screen. powerup fills up to five material cards and the target
 * card, shows the starting level and progress, and records the jewel's stats beforehand.
 * doProgressMove then tweens the power value to the jewel's current power through currentPower,
 * which updates the bar and plays an effect on each level gained. It also adds before and after
 * rows for the level and the type's stats.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using System;

public class UIAnimJewelPowerup : BaseUIAnimJewelPowerupView {
    private BeanJewel                   _bean;
    private List<BeanJewel>             _materials;
    private Animation                   _anim;

    /// <summary>
    /// Stat values captured in powerup, shown as the "before" side in doProgressMove.
    /// </summary>
    private float                       _hpBefore;
    private float                       _atkBefore;
    private float                       _defBefore;
    private float                       _critBefore;
    private float                       _critChanceBefore;
    /// <summary>
    /// Latest power value from the tween, where each 100 points make one level.
    /// </summary>
    private float                       _current;
    /// <summary>
    /// Highest level shown so far; currentPower compares against it to detect level-ups.
    /// </summary>
    private int                         _currentPower;

    /// <summary>
    /// Slides the contents up from 800 units below in 0.3 s after 0.1 s, and fires the callback at
    /// 0.5 s.
    /// </summary>
    protected override void OnAppearEffect(Action effectEndCallBack) {
        Vector3 orgPos = mContents.transform.localPosition;
        mContents.transform.localPosition = new Vector3(orgPos.x, orgPos.y - 800f, orgPos.z);
        Tweener tw = mContents.transform.DOLocalMoveY(orgPos.y, 0.3f);
        tw.SetDelay(0.1f);

        if (effectEndCallBack != null) {
            RpcProxyDelegator.getInst().delayCall(0.5f, effectEndCallBack);
        }
    }

    /// <summary>
    /// Reverse slide down with the same timing as the appear effect.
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

    protected override void OnButtonClick(GameObject go) {
        if (go == mOkBtn.gameObject) {
            ViewMgr.Close<UIAnimJewelPowerup>();
        }
    }

    protected override void OnCreated() {
        base.OnCreated();
    }

    protected override void OnOpened() {
        base.OnOpened();
    }

    public void powerup(BeanJewel bean, List<BeanJewel> materials) {
        _bean = bean;
        _materials = new List<BeanJewel>();

        // There are five fixed card slots, cardContainer1 to cardContainer5. Materials past the
        // fifth are not stored or shown, and unused slots are hidden.
        for (int i = 0; i < 5; i++) {
            Transform t = mContents.Find("cardContainer" + (i + 1));

            if (i < materials.Count) {
                _materials.Add(materials[i]);
                t.gameObject.SetActive(true);

                // Old cards are destroyed before a new entity is added, so reopening does not
                // stack cards.
                for (int j = 0; j < t.childCount; j++) {
                    GameObject.Destroy(t.GetChild(j).gameObject);
                }
                ComJewelEntity com = ViewMgr.addComponentToContainer<ComJewelEntity>(mContents.Find("cardContainer" + (i + 1)));
                com.setJewel(_materials[i]);
            } else {
                t.gameObject.SetActive(false);
            }
        }

        Transform tParent = mContents.Find("targetContainer");

        for (int i = 0; i < tParent.childCount; i++) {
            GameObject.Destroy(tParent.GetChild(i).gameObject);
        }

        ComJewelEntity targetCom = ViewMgr.addComponentToContainer<ComJewelEntity>(tParent);
        targetCom.setJewel(_bean);

        // Each level spans 100 power, and the bar shows progress within the current level. For
        // example, power 250 gives 0.5, shown as "50%". From 500 upward the bar is full.
        float value = 0f;

        if (_bean.power >= 500) {
            value = 1f;
        } else {
            value = (_bean.power % 100) / 100f;
        }

        mProgressBar.minValue   = 0;
        mProgressBar.maxValue   = 1;

        mLevelTxt.text          = "" + _bean.powerLevel;
        mProgressTxt.text       = (value * 100f) + "%";
        mProgressBar.value      = value;

        // The level and stats are captured here so doProgressMove can show them as the "before"
        // values.
        _currentPower               = _bean.powerLevel;
        _hpBefore                   = _bean.totalEffect.hpK;
        _defBefore                  = _bean.totalEffect.defenseK;
        _atkBefore                  = _bean.totalEffect.attackK;
        _critBefore                 = _bean.totalEffect.criticalDamageK;
        _critChanceBefore           = _bean.totalEffect.criticalChanceK;
    }

    public void doProgressMove() {
        // Rebuilds the starting power from the displayed level plus the bar fraction. For example,
        // level 2 with value 0.5 gives (2 + 0.5) × 100 = 250. This needs the level text to still
        // be the plain number set by powerup.
        int from = (int)((float.Parse(mLevelTxt.text) + mProgressBar.value) * 100);
        int to = _bean.power;
        DOTween.To(currentPower, from, to, 1.5f);

        Transform tParent = mContents.Find("targetContainer");
        // Updates the target card so it shows the jewel's current state.
        tParent.GetChild(0).GetComponent<ComJewelEntity>().setJewel(_bean);

        ComPropertyPowerupIcon com1 = ViewMgr.addComponentToContainer<ComPropertyPowerupIcon>(mPropertyContainer);
        // Integer division turns power into levels. For example, from 250 to 430 gives levels 2 to
        // 4.
        com1.setContent(from / 100, to / 100);

        // Type 0 jewels list attack, critical rate and critical damage, with the critical values ×
        // 100 as percentages. Type 1 lists HP and defense. Any other type gets only the level row.
        if (_bean.type == 0) {
            ComPropertyPowerupText com3 = ViewMgr.addComponentToContainer<ComPropertyPowerupText>(mPropertyContainer);
            com3.setContent(LangManager.inst.getText("JEWEL_EFFECT_ATTACK", string.Empty), "" + _atkBefore, "" + _bean.totalEffect.attackK);

            ComPropertyPowerupText com4 = ViewMgr.addComponentToContainer<ComPropertyPowerupText>(mPropertyContainer);
            com4.setContent(LangManager.inst.getText("JEWEL_EFFECT_CRITICAL_RATE", string.Empty), _critChanceBefore*100 + "%", _bean.totalEffect.criticalChanceK*100 + "%");

            ComPropertyPowerupText com5 = ViewMgr.addComponentToContainer<ComPropertyPowerupText>(mPropertyContainer);
            com5.setContent(LangManager.inst.getText("JEWEL_EFFECT_CRITICAL_HIT", string.Empty), _critBefore*100 + "%", _bean.totalEffect.criticalDamageK*100 + "%");
        } else if (_bean.type == 1) {
            ComPropertyPowerupText com3 = ViewMgr.addComponentToContainer<ComPropertyPowerupText>(mPropertyContainer);
            com3.setContent(LangManager.inst.getText("JEWEL_EFFECT_HP", string.Empty), "" + _hpBefore, "" + _bean.totalEffect.hpK);

            ComPropertyPowerupText com4 = ViewMgr.addComponentToContainer<ComPropertyPowerupText>(mPropertyContainer);
            com4.setContent(LangManager.inst.getText("JEWEL_EFFECT_DEFENSE", string.Empty), "" + (_defBefore), "" + _bean.totalEffect.defenseK);
        }
    }

    /// <summary>
    /// Setter driven by the DOTween tween. The bar uses the same per-100 rule as powerup, and a
    /// level-up fires when floor(value / 100) passes _currentPower. For example, passing 299 to 300
    /// raises level 2 to 3. A jump across several levels in one step plays one effect.
    /// </summary>
    public void currentPower(float value) {
        _current = value;

        float pValue = 0f;

        if (_current >= 500f) {
            pValue = 1f;
        } else {
            pValue = (_current % 100f) / 100f;
        }

        if (_currentPower < Mathf.Floor(_current / 100f)) {
            _currentPower = (int)Mathf.Floor(_current / 100f);
            mLevelTxt.text = LangManager.inst.getText("UI_ANIM_POWER_UP_LEVEL", "" + Mathf.Floor(_current / 100f));

            playLevelUpEffect();
        }

        mProgressTxt.text   = (int)(pValue * 100f) + "%";
        mProgressBar.value  = pValue;
    }

    private void playLevelUpEffect() {
        // The int Range excludes its upper bound, so this picks effect 1 or 2.
        GameObject go = AllPrefabs.inst.instantiateGameObject("fx_ui_Fireworks_" + (UnityEngine.Random.Range(1, 3)));
        go.transform.localPosition = new Vector3(UnityEngine.Random.Range(-60, 60), UnityEngine.Random.Range(80, 130), 0f);
        // Setting the parent with worldPositionStays false keeps the random position as an offset
        // inside the target container.
        go.transform.SetParent(mContents.Find("targetContainer"), false);

        ComLevelupText.showLevelupAt(mProgressTxt.transform, LangManager.inst.getText("POWER_UP_LEVEL_UP_LABEL"));
    }

    protected void OnDestroy() {
    }

    protected override void OnStarted() {
        mTitleTxt.text = LangManager.inst.getText("ANIMATION_JEWEL_POWERUP_TITLE");
    }
}
