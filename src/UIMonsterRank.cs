/*
 * When the view starts, it builds the rank-up screen for GameData's current monster. That means a
 * top bar whose back button closes the view, both right-hand panels, six star slots, and a render
 * texture showing the monster's model. showRank and showCombine switch which of the two panels is
 * active, and each hands its panel the same BeanMonster. Only showRank refreshes the left-side
 * labels, icons and stars through flushData. The render texture's object is destroyed along with
 * this view.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rank-up screen of the current monster: its model and details on the left, and on the right
/// either the rank-up panel (ComMonsterRank) or the essence combine panel (ComMonsterCombine), which
/// switch with showRank and showCombine.
/// </summary>
public class UIMonsterRank : BaseUIMonsterRankView, IBackground, IUniqueLayer
{
    private ComMonsterTopBar _topbar;
    private BeanMonster _bean;
    private ComDemoToRenderTexture _crt;
    private ComMonsterRank _rank;
    private ComMonsterCombine _combine;

    #region IUniqueLayer
    public void onAppear() {
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Both layer hooks only toggle the view's object, so its panels and render texture stay built
    /// while it is hidden.
    /// </summary>
    public void onDisappear() {
        this.gameObject.SetActive(false);
    }
    #endregion

    protected override void OnButtonClick(GameObject go)
    {
        if (go == _topbar.backBtn.gameObject)
        {
            ViewMgr.Close<UIMonsterRank>();
        }
    }

    protected override void OnStarted()
    {
        _bean = GameData.getInst().currentBeanMonster;

        _topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(transform);
        _topbar.titleTxt.text = LangManager.inst.getText("NORMAL_MONSTER_RANK_TITLE");
        EventTriggerListener.Get(_topbar.backBtn.gameObject).onClick = this.OnButtonClick;

        _rank = ViewMgr.addComponentToContainer<ComMonsterRank>(mRightContainer);
        _combine = ViewMgr.addComponentToContainer<ComMonsterCombine>(mRightContainer);

        // Six stars, of which the monster's tier shows its range.
        for (int i = 0; i < 6; i++)
        {
            ViewMgr.addComponentToContainer<ComStar>(mStarContainer);
        }

        // This view owns the render texture object, and OnDestroy destroys it.
        _crt = ComDemoToRenderTexture.create(480, 600);
        _crt.addDemo(_bean.configMonster);
        mPrefabContainer.texture = _crt.renderTexture;
        SetBackgroundOverlay("bg_" + _bean.configMonster.monsterType.ToLower());

        showRank();
    }

    public void showRank()
    {
        _combine.gameObject.SetActive(false);
        _rank.gameObject.SetActive(true);
        _rank.setMonster(_bean);
        // flushData runs only here, so showCombine leaves the left-side details as the last rank
        // view drew them.
        flushData();
    }

    public void showCombine()
    {
        _rank.gameObject.SetActive(false);
        _combine.gameObject.SetActive(true);
        _combine.setMonster(_bean);
    }

    private void flushData()
    {
        IconMgr.setIconInImage(mTypeIcon, IconMgr.getElementIconLogoName(_bean.configMonster.monsterType));
        IconMgr.setIconInImage(mPositionIcon, IconMgr.getMonsterDutyIcon(_bean.configMonster.duty));
        mNameLabel.text = IconMgr.getDisplayName(_bean.typeId);
        mNameLabel.color = ComMonsterCard.getTierColor(_bean.configMonster.tier);
        mTierLabel.text = "(" + LangManager.inst.getText("TIER_HERO_" + _bean.configMonster.tier) + ")";
        mTierLabel.color = ComMonsterCard.getTierColor(_bean.configMonster.tier);
        mTypeLabel.text = LangManager.inst.getText("MONSTER_MODIFIER_TYPE_" + _bean.configMonster.monsterType.ToUpper());
        mPositionLabel.text = LangManager.inst.getText("MONSTER_DUTY_" + _bean.configMonster.duty);

        // A negative powerLevel hides the power icon, while 0 and above shows the icon for that
        // level.
        mPowerIcon.gameObject.SetActive(_bean.powerLevel >= 0);
        if (_bean.powerLevel >= 0)
        {
            IconMgr.setIconInImage(mPowerIcon, IconMgr.getMonsterPowerIcon(_bean.powerLevel), true);
        }

        // Slot i stays active only when i is below the tier's star end, and show gets true only
        // when i is below the monster's star. For example, with end 5 and star 3, slots 0 to 2 get
        // true, slots 3 and 4 get false, and slot 5 is hidden.
        int showStarMax = GamePropertyPool.inst.beanData.configMonsterTierStar.getStarEnd(_bean.configMonster.tier);
        for (int i = 0; i < mStarContainer.childCount; i++)
        {
            ComStar comStar = mStarContainer.GetChild(i).GetComponent<ComStar>();
            comStar.gameObject.SetActive(i < showStarMax);
            comStar.show(i < _bean.star);
        }
    }

    protected void OnDestroy()
    {
        if (_crt != null)
        {
            GameObject.Destroy(_crt.gameObject);
        }
    }
}
