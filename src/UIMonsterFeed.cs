/*
 * Shows one monster for feeding: a live render-texture preview, its star row, power icon, element
 * and duty icons, level, and an XP bar, plus a feed panel bound to the same monster. OnStarted
 * takes the game's current monster and passes it to setCurrentMonster, which rebuilds everything
 * only when the monster changes. flushData is the shared refresh step, called on appear, on
 * monster change and from eatFood. It compares the monster's level with _currentLv to fire the
 * level-up effect. OnStarted reads _topbar, so it relies on OnOpened having run first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIMonsterFeed : BaseUIMonsterFeedView, IBackground, IUniqueLayer
{
	private ComMonsterTopBar _topbar;
	private ComMonsterFeed _feed;
	private BeanMonster _bean;
	private ComDemoToRenderTexture _crt;
	/// <summary>
	/// Level last seen by flushData; when the monster's level rises above it, flushData raises it
	/// to match and plays the level-up effect once.
	/// </summary>
	private int _currentLv;

	/// <summary>
	/// Re-binds the feed panel to the same bean and refreshes every label when the view is shown
	/// again.
	/// </summary>
	public void onAppear()
	{
		gameObject.SetActive(true);
		_feed.setMonster(_bean);
		flushData();
	}

	public void onDisappear()
	{
		gameObject.SetActive(false);
	}
	
	protected override void OnCreated ()
	{
		base.OnCreated();
	}
	
	protected override void OnOpened ()
	{
		base.OnOpened();
		_topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(transform);
		EventTriggerListener.Get(_topbar.backBtn.gameObject).onClick = OnButtonClick;
		EventTriggerListener.Get(mBtnHelp.button.gameObject).onClick = OnButtonClick;
	}

	protected override void OnButtonClick (GameObject go)
	{
		if (go == _topbar.backBtn.gameObject) {
			ViewMgr.Close<UIMonsterFeed>();
		} else if (go == mBtnHelp.button.gameObject) {
			UIInfoPanel.show(LangManager.inst.getText("FEED_HELP_PANEL_TITLE"), LangManager.inst.getText("FEED_HELP_PANEL_DESC"), LangManager.inst.getText("FEED_HELP_OK_LABEL"));
		}
	}
			
	private void setCurrentMonster(BeanMonster monster)
	{
		// The background is set on every call, even when the monster is unchanged.
		SetBackgroundOverlay("bg_"+monster.configMonster.monsterType.ToLower());

		// A rebuild happens only for a different bean reference, so repeated calls with the same
		// monster don't stack stars or previews.
		if (_bean != monster) {
			_bean = monster;
			
			changeDemo(_bean.configMonster.prefab);

			// Syncing the level before flushData means first display never plays the level-up
			// effect.
			_currentLv = _bean.level;

			// Removes the previous monster's stars before new ones are added.
			for(int i = mStarContainer.childCount - 1; i >=0 ; i--) {
				Destroy(mStarContainer.GetChild(i).gameObject);
			}
			
			// Total stars come from the tier and the filled ones from the monster's star count,
			// e.g. starEnd 5 with star 3 gives 3 filled and 2 empty.
			int starEnd = GamePropertyPool.inst.beanData.configMonsterTierStar.getStarEnd(_bean.configMonster.tier);
			for(int i = 0; i < starEnd; i++) {
				var _star = ViewMgr.addComponentToContainer<ComStar>(mStarContainer);
				_star.show(i < _bean.star);
			}

			if (!_feed) {
				_feed = ViewMgr.addComponentToContainer<ComMonsterFeed>(mRightContainer);
			}

			// A powerLevel of zero or below hides the icon.
			if (_bean.powerLevel > 0) {
				mPowerIcon.gameObject.SetActive(true);
				IconMgr.setIconInImage(mPowerIcon, IconMgr.getMonsterPowerIcon(_bean.powerLevel), true, true);
			} else {
				mPowerIcon.gameObject.SetActive(false);
			}
			
			_feed.setMonster(_bean);

			flushData();
		}
	}

	private void changeDemo(string prefab)
	{
		// The 480x600 render texture is made once and reused; each change only adds a new demo to
		// it.
		if (_crt == null) {
			_crt = ComDemoToRenderTexture.create(480, 600);
		}
		_crt.addDemo(_bean.configMonster);
		RawImage _img = mPrefabContainer.GetComponent<RawImage>();
		_img.texture = _crt.renderTexture;
	}

	public void flushData()
	{
		IconMgr.setIconInImage(mTypeIcon, IconMgr.getElementIconLogoName(_bean.configMonster.monsterType), false, true);
		IconMgr.setIconInImage(mPositionIcon, IconMgr.getMonsterDutyIcon(_bean.configMonster.duty), false, true);
		
		mTypeLabel.text = LangManager.inst.getText("MONSTER_MODIFIER_TYPE_"+_bean.configMonster.monsterType.ToUpper());
		mPositionLabel.text = LangManager.inst.getText("MONSTER_DUTY_"+_bean.configMonster.duty);

		mNameLabel.text = IconMgr.getDisplayName(_bean.typeId);
		mNameLabel.color = ComMonsterCard.getTierColor(_bean.configMonster.tier);
		
		mTierLabel.text = "(" + LangManager.inst.getText("TIER_HERO_"+_bean.configMonster.tier) + ")";
		mTierLabel.color = ComMonsterCard.getTierColor(_bean.configMonster.tier);

		mLevelTxt.text = "Lv.";
		mLevelTxt1.text = _bean.level.ToString();
		mLevelTxt2.text = "/ "+_bean.maxLimitLevel;

		// With level 3, XP 100 at level 3, 250 at level 4 and current XP 160, the text reads
		// "60/150" and the bar runs 0..150 at 60.
		if (_bean.canFeed()) {
			int minxp = GamePropertyPool.inst.beanData.getMonsterXPForLevel(_bean.level);
			int nextxp = GamePropertyPool.inst.beanData.getMonsterXPForLevel(_bean.level+1);
			int currentxp = _bean.xp;
			
			mProgressTxt.text = (currentxp-minxp)+"/"+(nextxp-minxp);
			
			mComProgressBar.maxValue = nextxp-minxp;
			mComProgressBar.minValue = 0;
			mComProgressBar.value = currentxp - minxp;
		} else {
			// A monster that can't be fed shows a full bar.
			mProgressTxt.text = "100%";
			
			mComProgressBar.maxValue = 1;
			mComProgressBar.minValue = 0;
			mComProgressBar.value = 1;
		}

		if (_currentLv < _bean.level) {
			_currentLv = _bean.level;
			playLevelUpEffect();
		}
	}

	private void playLevelUpEffect()
	{
		// Integer Random.Range excludes its upper bound, so the effect suffix is 1 or 2, x falls
		// in -60..59 and y in 80..129.
		GameObject _effect = AllPrefabs.inst.instantiateGameObject("fx_ui_Fireworks_"+UnityEngine.Random.Range(1, 3));
		_effect.transform.localPosition = new Vector3(UnityEngine.Random.Range(-60, 60), UnityEngine.Random.Range(80, 130), 0);
		_effect.transform.SetParent(mEffectContainer, false);

		_crt.trigger("relax");

		ComLevelupText.showLevelupAt(mLevelupContainer, LangManager.inst.getText("LEVEL_UP_LABEL"));
	}

	/// <summary>
	/// Refreshing here lets a level gained from food trigger the effect through flushData.
	/// </summary>
	public void eatFood(int foodID)
	{
		flushData();
	}
	
	protected override void OnStarted ()
	{
		setCurrentMonster(GameData.getInst().currentBeanMonster);
		_topbar.titleTxt.text = LangManager.inst.getText("NORMAL_MONSTER_FEED_TITLE");
		// Covers the case where setCurrentMonster skipped its rebuild because the bean was
		// unchanged and the panel was never made.
		if (!_feed) {
			_feed = ViewMgr.addComponentToContainer<ComMonsterFeed>(mRightContainer);
		}
	}

	private void Update()
	{

	}

	protected void OnDestroy()
	{
		// The preview object from ComDemoToRenderTexture.create is destroyed together with this
		// view.
		if (_crt != null) {
			Destroy(_crt.gameObject);
		}
	}
}
