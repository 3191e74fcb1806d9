/*
 * Shows a monster's summary: element and duty icons, name, up to three skills, a star rating, a
 * rotatable 3D model drawn into a texture, and five stats. OnCreated builds the fixed child
 * widgets once. setConfig must then be called to bind a monster, because the buttons, the stat
 * refresh and the star display all read its config. The level and power buttons step preview
 * values with wrap-around, and each step recomputes the stats through flushData. Dragging on the
 * model container rotates the model each frame in Update, and a short press without much movement
 * triggers an animation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PB;
using VALRARIX;

public class UIPopupMonsterSummary : BaseUIPopupMonsterSummaryView, IBackground, IForward,IPoolable,IUniqueLayer
{
    /// <summary>
    /// Render-texture host for the 3D model. It is created in OnCreated, recreated on demand in
    /// changeDemo, and its object is destroyed in OnDestroy.
    /// </summary>
    ComDemoToRenderTexture _crt;
    ConfigMonster _config;


    List<ComSkillItem> _skills;


    /// <summary>
    /// Preview values fed to the stat lookup: level runs 0 to 30, power runs 0 to 5, and star is
    /// fixed by each setConfig call.
    /// </summary>
    int _currentLv;
    int _currentPower;
    int _currentStar;





    ComPropertyText _hp;
    ComPropertyText _atk;
    ComPropertyText _hit;
    ComPropertyText _def;
    ComPropertyText _critical;

    /// <summary>
    /// Set when a press lands on the model container and cleared when the mouse button is released;
    /// while it is set, Update rotates the model.
    /// </summary>
    bool _isRollingDemo = false;
    Vector3 _mousePoint;
    Vector3 _mouseDownPoint;
    
    public UIPopupMonsterSummary()
    {
    }

    /// <summary>
    /// IPoolable hooks: the pooled panel is shown or hidden by toggling its object rather than
    /// being destroyed.
    /// </summary>
    public void onAppear()
    {
        gameObject.SetActive(true);
    }

    public void onDisappear()
    {
        gameObject.SetActive(false);
    }

    public void onMaskClick()
    {
        ViewMgr.Close<UIPopupMonsterSummary>();
    }

    protected override void OnCreated()
    {
        base.OnCreated();
        SetBackgroundOverlay("monsterList_bg");
        // Six star widgets are made up front; setStar then shows or hides them for each tier
        // instead of creating new ones.
        for (int i = 0; i < 6; i++)
        {
            ComStar star = ViewMgr.addComponentToContainer<ComStar>(mStarContainer.transform, null);
        }

        _skills = new List<ComSkillItem>();
        for (int i = 0, count = 3; i < count; i++)
        {
            ComSkillItem skill = ViewMgr.addComponentToContainer<ComSkillItem>(mSkillContainer, null);
            // Placeholder skills that stay until setConfig fills them according to tier.
            skill.setSkill(i + 1);
            skill.withTip = true;
            _skills.Add(skill);
        }

        _hp = ViewMgr.addComponentToContainer<ComPropertyText>("ComSummaryPropertyText", mPropertyContainer1.transform);
        _atk = ViewMgr.addComponentToContainer<ComPropertyText>("ComSummaryPropertyText", mPropertyContainer2.transform);
        _hit = ViewMgr.addComponentToContainer<ComPropertyText>("ComSummaryPropertyText", mPropertyContainer3.transform);
        _def = ViewMgr.addComponentToContainer<ComPropertyText>("ComSummaryPropertyText", mPropertyContainer4.transform);
        _critical = ViewMgr.addComponentToContainer<ComPropertyText>("ComSummaryPropertyText", mPropertyContainer5.transform);


        // 480 by 600 is the size of the render texture the model is drawn into for the container's
        // RawImage.
        _crt = ComDemoToRenderTexture.create(480, 600);

        EventTriggerListener.Get(mPrefabContainer.gameObject).onDown = onContainerDown;


    }

    protected override void OnOpened()

    {
    }


    protected override void OnStarted()
    {
        mLvLabel.text = LangManager.inst.getText("MONSTER_SUMMARY_LEVEL_LABEL");
        mPowerLabel.text = LangManager.inst.getText("MONSTER_SUMMARY_POWER_LABEL");
        ViewMgr.setButtonLabel(mHelpBtn.button, LangManager.inst.getText("MONSTER_SUMMARY_HELP_BTN_LABEL"));
    }
    void changeDemo()
    {
        if (_crt == null)
        {
            _crt = ComDemoToRenderTexture.create(480, 600);
        }
        _crt.addDemo(_config);
        _crt.showPlatform();

        RawImage rimg = mPrefabContainer.GetComponent<RawImage>();
        rimg.texture = _crt.renderTexture;
    }
    void setStar(int count = -1)
    {

        // The tier's star end sets how many star widgets are visible, and starCount sets how many
        // of those are lit. With an end of 5 and a count of 3, children 0 to 4 show, 0 to 2 are
        // lit, and child 5 is hidden. A count of -1 lights every visible star.
        int start = GamePropertyPool.inst.beanData.configMonsterTierStar.getStarEnd(_config.tier);
        int starCount;
        if (count == -1)
        {
            starCount = start;
        }
        else
        {
            starCount = count;
        }
        for (int i = 0; i < mStarContainer.childCount; i++)
        {
            if (i < start)
            {
                ComStar star = mStarContainer.GetChild(i).GetComponent<ComStar>();
                star.gameObject.SetActive(true);
                star.show(i < starCount);
            }
            else
            {
                mStarContainer.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
    protected override void OnButtonClick(GameObject go)
    {
        if (go == mCloseBtn.gameObject)
        {
            ViewMgr.Close<UIPopupMonsterSummary>();
        }else if (go == mLvAdd.gameObject)
        {
            // Level wraps around: adding at 30 goes to 0, and subtracting at 0 goes back to 30.
            if (_currentLv < 30)
            {
                _currentLv++;
            }
            else
            {
                _currentLv = 0;
            }

            flushData();
        }else if (go == mLevelMinus.gameObject)
        {

            if (_currentLv >= 1)
            {
                _currentLv--;
            }
            else
            {
                _currentLv = 30;
            }

            flushData();
        }else if (go == mPowerAdd.gameObject)
        {
            // Power wraps the same way between 0 and 5.
            if (_currentPower < 5)
            {
                _currentPower++;
            }
            else
            {
                _currentPower = 0;
            }

            flushData();
        }
        else if (go == mPowerMinus.gameObject)
        {
            if (_currentPower > 0)
            {
                _currentPower--;
            }
            else
            {
                _currentPower = 5;
            }
            
            flushData();
        }
        else if (go == mHelpBtn.gameObject)
        {
            // The shop's static default tab is assigned before the shop is opened.
            UINormalShop.defaultTabIndex = IconMgr.getTabIndex(12);
			ViewMgr.Open<UINormalShop>();
		}

    }

    public void setConfig(ConfigMonster config,int star = -1)
    {
        _config = config;

        // -1 means the tier's star end, the maximum star count for that tier.
        if (star == -1)
        {
            _currentStar = GamePropertyPool.inst.beanData.configMonsterTierStar.getStarEnd(_config.tier);
        }
        else
        {
            _currentStar = star;
        }

        IconMgr.setIconInImage(mTypeIcon, IconMgr.getElementIconLogoName(_config.monsterType), false, true);
        IconMgr.setIconInImage(mPositionIcon, IconMgr.getMonsterDutyIcon(_config.duty), false, true);

        mNameLabel.text = IconMgr.getDisplayName(_config.id);
        mPowerIcon.gameObject.SetActive(false);

        mTypeLabel.text = LangManager.inst.getText("MONSTER_MODIFIER_TYPE_" + _config.monsterType.ToUpper());
        mPositionLabel.text = LangManager.inst.getText("MONSTER_DUTY_" + _config.duty);

        int tier = _config.tier;
        // Skills unlock by tier: tier 1 shows the first, tier 2 the first two, and tier 3 or
        // higher all three. Locked slots fall back to placeholder 1 with no tooltip.
        if (tier > 0)
        {
            _skills[0].setSkill(GamePropertyPool.inst.beanData.configSpellMap[_config.skillAttack], 1);
            _skills[0].withTip = true;
        }
        else
        {
            _skills[0].setSkill(1);
            _skills[0].withTip = false;
        }
        if (tier > 1)
        {
            _skills[1].setSkill(GamePropertyPool.inst.beanData.configSpellMap[_config.specialAttack], 2);
            _skills[1].withTip = true;
        }
        else
        {
            _skills[1].setSkill(1);
            _skills[1].withTip = false;
        }
        if (tier > 2)
        {
            _skills[2].setSkill(GamePropertyPool.inst.beanData.configSpellMap[_config.passiveAttack], 3);
            _skills[2].withTip = true;
        }
        else
        {
            _skills[2].setSkill(1);
            _skills[2].withTip = false;
        }

        // Each new monster resets its preview to level 0 and power 0 before the stats are drawn.
        _currentLv = 0;
        _currentPower = 0;
        changeDemo();
        setStar(_currentStar);
        flushData();

    }

    void flushData()
    {
        // Recomputes the power icons and all five stats from the current level, star and power;
        // runs on every preview change.
        mPowerIcon.gameObject.SetActive(true);
        IconMgr.setIconInImage(mPowerIcon, IconMgr.getMonsterPowerIcon(_currentPower), true, true);
        IconMgr.setIconInImage(mOptionPowerIcon, IconMgr.getMonsterPowerIcon(_currentPower), true, true);

        mLvTxt.text = _currentLv.ToString();

        BeanMonsterLevelDynamic d = GamePropertyPool.inst.beanData.getMonsterDynamicProperty(_config.id, _currentLv,_currentStar,_currentPower);

        _hp.setContent(LangManager.inst.getText("MONSTER_PROPERTY_LABEL_HP"), d.hp.ToString());
        _atk.setContent(LangManager.inst.getText("MONSTER_PROPERTY_LABEL_ATK"), d.attack.ToString());
        // The hit chance and critical values are formatted to two decimals; the other stats show
        // as plain numbers.
        _hit.setContent(LangManager.inst.getText("MONSTER_PROPERTY_LABEL_HIT_CHANCE"), d.critchance.ToString("f2"));
        _def.setContent(LangManager.inst.getText("MONSTER_PROPERTY_LABEL_DEF"), d.defense.ToString());
        _critical.setContent(LangManager.inst.getText("MONSTER_PROPERTY_LABEL_CRITICAL"), d.critDmgMultiple.ToString("f2"));
    }

    protected override void OnClosed()
    {
    }


    void Update()
    {
        if (_isRollingDemo)
        {
            // Yaw changes by the horizontal mouse movement since the last frame, one degree per
            // pixel. Moving right from x 100 to 110 gives -10, which turns the model back by 10
            // degrees.
            float dis = _mousePoint.x - Input.mousePosition.x;
            Vector3 v = _crt.demo.transform.eulerAngles;
            v.y = v.y + dis;
            _crt.demo.transform.eulerAngles = v;
            // Storing the new position makes each frame apply only its own movement.
            _mousePoint = Input.mousePosition;

            if (Input.GetMouseButtonUp(0))
            {
                _isRollingDemo = false;
                // Distance runs from the press point to the release point. Under 15 pixels counts
                // as a tap, which triggers the "relax" animation on top of any rotation.
                float cd = Vector3.Distance(_mouseDownPoint, _mousePoint);
                if (cd < 15)
                {
                    _crt.trigger("relax");
                }
            }
        }
    }


    void onContainerDown(GameObject go)
    {

        
        _isRollingDemo = true;
        // Both points start at the press position: one tracks movement from frame to frame, and
        // the other stays fixed for the tap test.
        _mousePoint = Input.mousePosition;
        _mouseDownPoint = Input.mousePosition;
    }
    
    

    protected void OnDestroy(){
		if(_crt!=null){
			Destroy(_crt.gameObject);
		}		

	}
}
