/*
 * Animates a monster's experience bar on the victory screen. setMonster must run first: it renders
 * the monster into a texture and sets the starting level and XP, and until then Update returns at
 * once. earnXP sets a target XP. Each frame, Update moves the current XP toward that target and
 * refreshes the slider within the current level's XP band. When the band's upper bound is passed,
 * it raises the level and shows a level-up label.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ComVictoryMonster : ComponentBase
{
    public GameObject monsterImg;
    public GameObject progress;
    public GameObject xpTxt;
    public GameObject lvTxt;
    private BeanMonster _bean;
    private int _lv = 1;
    private float _xpTo;
    private float _xp;
    private float _tmp;
    private ComDemoToRenderTexture _crt;

    protected void Awake()
    {
    }

    void Start()
    {
        progress.GetComponent<Slider>().interactable = false;
    }

    void Update()
    {
        if (_bean == null)
        {
            return;
        }
        if (_xp < _xpTo)
        {
            // Each frame closes one thirtieth of the remaining gap, and snaps to the target once
            // the gap is no larger than the step stored by earnXP.
            if (_xpTo - _xp > _tmp)
            {
                _xp += (_xpTo - _xp) / 30;
            }
            else
            {
                _xp = _xpTo;
            }
        }
        int xpForCurrentLevel = GamePropertyPool.inst.beanData.getMonsterXPForLevel(_lv);
        int xpForNextLevel = GamePropertyPool.inst.beanData.getMonsterXPForLevel(_lv + 1);
        Slider v = progress.GetComponent<Slider>();
        // The slider covers only the XP inside the current level, e.g. level thresholds of 100 and
        // 250 give a range of 0 to 150, and 180 XP shows as 80.
        v.maxValue = xpForNextLevel - xpForCurrentLevel;
        v.minValue = 0;
        if (_lv >= _bean.maxLimitLevel)
        {
            v.value = v.maxValue;
        }
        else
        {
            v.value = _xp - xpForCurrentLevel;
        }
        // At the cap, XP is pinned to the level's start and the bar is held full. Below the cap,
        // only one level is gained per frame, so a large gain climbs level by level.
        if (_xp >= xpForNextLevel)
        {
            if (_lv >= _bean.maxLimitLevel)
            {
                _lv = _bean.maxLimitLevel;
                _xp = xpForCurrentLevel;
                _xpTo = xpForCurrentLevel;
                v.value = v.maxValue;
                xpTxt.GetComponent<Text>().text = LangManager.inst.getText("MONSTER_REACH_MAX_LEVEL");
                return;
            }
            else
            {
                _lv++;
                lvTxt.GetComponent<Text>().text = "Lv." + _lv + "/" + _bean.maxLimitLevel;
                ComLevelupText.showLevelupAt(xpTxt.transform, LangManager.inst.getText("LEVEL_UP_LABEL"));
            }
        }
    }

    void OnGUI()
    {
    }

    public void setMonster(BeanMonster bean)
    {
        _bean = bean;
        // Each call creates a new 480x600 render target, and OnDestroy removes only the one held
        // last.
        _crt = ComDemoToRenderTexture.create(480, 600);
        _crt.addDemo(bean.configMonster);
        _crt.demo.transform.eulerAngles = Vector3.zero;
        monsterImg.GetComponent<RawImage>().texture = _crt.renderTexture;
        _lv = bean.level;
        lvTxt.GetComponent<Text>().text = "Lv." + _lv + "/" + _bean.maxLimitLevel;
        int xpForCurrentLevel = GamePropertyPool.inst.beanData.getMonsterXPForLevel(_lv);
        int xpForNextLevel = GamePropertyPool.inst.beanData.getMonsterXPForLevel(_lv + 1);
        _xp = bean.xp;
    }

    public void earnXP(int xp)
    {
        if (_lv < _bean.maxLimitLevel)
        {
            // The target is counted from the XP currently shown, which may still be animating. The
            // step uses integer division, e.g. a gain of 95 gives a step of 3. At or above the cap
            // the call is ignored.
            _xpTo = _xp + xp;
            _tmp = xp / 30;
        }
    }

    public void setXPLabel(int xp)
    {
        // Plays the relax animation on the rendered monster, so setMonster must have run before
        // this.
        _crt.trigger("relax");
        if (_lv >= _bean.maxLimitLevel)
        {
            xpTxt.GetComponent<Text>().text = LangManager.inst.getText("MONSTER_REACH_MAX_LEVEL");
        }
        else
        {
            xpTxt.GetComponent<Text>().text = "+" + xp;
        }
    }

    protected void OnDestroy()
    {
        if (_crt != null)
        {
            GameObject.Destroy(_crt.gameObject);
        }
    }

    protected void OnButtonClick(GameObject go)
    {
    }
}
