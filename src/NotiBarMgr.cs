/*
 * Each class binds one popup prefab to typed fields. GetViewPrefab names the prefab asset fetched
 * from AllPrefabs.inst. OnCreated runs the base setup, then resolves slash-separated child paths
 * from the view's transform into protected fields that derived classes can read. When that
 * transform is ViewMgr.root.transform, binding is skipped and every field stays null. Text fields
 * get fixed initial strings during binding, and every wired button has its EventTriggerListener
 * onClick set to the same inherited OnButtonClick, so any code reading these fields must run after
 * OnCreated.
 */
using UnityEngine;

/// <summary>
/// Binds the monthly card popup: background, title, description, icon, current and old price
/// labels, a percent image, a day counter and two GameButton controls under the container node.
/// </summary>
public class BaseUIPopupMonthlyCardView : ViewBase {
    protected UnityEngine.UI.Image mBgImg;
    protected UnityEngine.UI.Text mTitleTxt;
    protected UnityEngine.UI.Text mDescLabel;
    protected GameButton mCancelBtn;
    protected GameButton mConfirmBtn;
    protected UnityEngine.UI.Image mIconImg;
    protected UnityEngine.UI.Text mPriceLabel;
    protected UnityEngine.UI.Text mOldPriceLabel;
    protected UnityEngine.UI.Image mPercent;
    protected UnityEngine.UI.Text mDayLeft;

    /// <summary>
    /// Returns the prefab stored under the key UIPopupMonthlyCard. The key string is the only link
    /// between this class and its asset, so renaming the asset means changing it here.
    /// </summary>
    internal override GameObject GetViewPrefab()
    {
        return (AllPrefabs.inst.getAsset<GameObject>("UIPopupMonthlyCard"));
    }
    protected override void OnCreated()
    {
        base.OnCreated();
        var transRoot = base.transform;
        // When this view's transform is the root transform, the method returns before any lookup.
        // Every field below then stays null, so later code that reads them must allow for that
        // case.
        if (transRoot == ViewMgr.root.transform)
        {
            return;
        }
        // Paths are resolved from transRoot and must match the prefab hierarchy by name. bgImg is
        // a direct child of the root, while the two buttons further down sit one level deeper
        // under container.
        this.mBgImg = BaseTools.FindProperty<UnityEngine.UI.Image>(transRoot, "bgImg");
        this.mTitleTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transRoot, "titleTxt");
        // The text is written straight after the lookup, so titleTxt must exist with a Text
        // component or the method stops here before the remaining fields are bound. The string
        // replaces whatever the prefab held.
        this.mTitleTxt.text = @"Title";
        this.mDescLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(transRoot, "descLabel");
        this.mDescLabel.text = @"Title";
        this.mCancelBtn = BaseTools.FindProperty<GameButton>(transRoot, "container/cancelBtn");
        // onClick is assigned rather than added to, so any delegate already on this listener is
        // replaced. Cancel and confirm both call the same OnButtonClick, so adding a button means
        // wiring it here as well.
        EventTriggerListener.Get(this.mCancelBtn.gameObject).onClick = this.OnButtonClick;
        this.mConfirmBtn = BaseTools.FindProperty<GameButton>(transRoot, "container/confirmBtn");
        EventTriggerListener.Get(this.mConfirmBtn.gameObject).onClick = this.OnButtonClick;
        this.mIconImg = BaseTools.FindProperty<UnityEngine.UI.Image>(transRoot, "iconImg");
        this.mPriceLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(transRoot, "priceLabel");
        // Current and old price get initial strings at creation. Code that shows real prices must
        // run after OnCreated, or this write will replace its values.
        this.mPriceLabel.text = @"now $7.99";
        this.mOldPriceLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(transRoot, "oldPriceLabel");
        this.mOldPriceLabel.text = @"7.99";
        // mPercent is bound as an Image and gets no initial text, unlike the labels around it.
        this.mPercent = BaseTools.FindProperty<UnityEngine.UI.Image>(transRoot, "percent");
        this.mDayLeft = BaseTools.FindProperty<UnityEngine.UI.Text>(transRoot, "dayLeft");
        this.mDayLeft.text = @"Day:10";
    }
}
/// <summary>
/// Binds the message popup: a right container holding title, content text and a button container,
/// and a left container holding an NPC image. This class wires no click handlers; mBtnContainer is
/// only located.
/// </summary>
public class BaseUIPopupMsgView : ViewBase {
    protected UnityEngine.RectTransform mRightContainer;
    protected UnityEngine.UI.Text mTitleTxt;
    protected UnityEngine.UI.Text mContentTxt;
    protected UnityEngine.RectTransform mBtnContainer;
    protected UnityEngine.RectTransform mLeftContainer;
    protected UnityEngine.UI.Image mNpcImg;

    internal override GameObject GetViewPrefab()
    {
        // Returns the prefab stored under the key UIPopupMsg, which must match the asset's
        // registered name.
        return (AllPrefabs.inst.getAsset<GameObject>("UIPopupMsg"));
    }
    protected override void OnCreated()
    {
        base.OnCreated();
        var transRoot = base.transform;
        // Same root-transform guard as the other views: on a match, all six fields stay null.
        if (transRoot == ViewMgr.root.transform)
        {
            return;
        }
        // Each call resolves its full path from transRoot, so parents need not be bound before
        // children. The only ordering rule is that a text write needs its own field looked up
        // first.
        this.mRightContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transRoot, "contents/rightContainer");
        this.mTitleTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transRoot, "contents/rightContainer/content/titleTxt");
        this.mTitleTxt.text = @"New Text";
        this.mContentTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transRoot, "contents/rightContainer/content/contentTxt");
        this.mContentTxt.text = @"New Text";
        this.mBtnContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transRoot, "contents/rightContainer/content/btnContainer");
        this.mLeftContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transRoot, "contents/leftContainer");
        this.mNpcImg = BaseTools.FindProperty<UnityEngine.UI.Image>(transRoot, "contents/leftContainer/npcImg");
    }
}
/// <summary>
/// Binds the PVP reward list popup: a tab container, a ScrollRect named listMask with its list
/// container, a tiers container and a close button.
/// </summary>
public class BaseUIPopupPVPRewardListView : ViewBase {
    protected UnityEngine.RectTransform mTabContainer;
    protected UnityEngine.UI.ScrollRect mListMask;
    protected UnityEngine.RectTransform mListContainer;
    protected UnityEngine.RectTransform mTiersContainer;
    protected UnityEngine.UI.Button mCloseBtn;

    internal override GameObject GetViewPrefab()
    {
        // Returns the prefab stored under the key UIPopupPVPRewardList.
        return (AllPrefabs.inst.getAsset<GameObject>("UIPopupPVPRewardList"));
    }
    protected override void OnCreated()
    {
        base.OnCreated();
        var transRoot = base.transform;
        if (transRoot == ViewMgr.root.transform)
        {
            return;
        }
        this.mTabContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transRoot, "tabContainer");
        this.mListMask = BaseTools.FindProperty<UnityEngine.UI.ScrollRect>(transRoot, "listMask");
        // listContainer sits directly under listMask, so moving it out of the ScrollRect node in
        // the prefab breaks this path.
        this.mListContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transRoot, "listMask/listContainer");
        this.mTiersContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transRoot, "tiersContainer");
        this.mCloseBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transRoot, "closeBtn");
        // Only the close button gets a listener. The tab and tier containers are located but
        // receive no handlers here.
        EventTriggerListener.Get(this.mCloseBtn.gameObject).onClick = this.OnButtonClick;
    }
}
/// <summary>
/// Binds the PVP switch-battle popup: a title and back button, plus a self side and an opponent
/// side, each with a medal icon, a count text, a name text and three ComMonsterCard slots.
/// </summary>
public class BaseUIPopupPVPSwitchBattleView : ViewBase {
    protected UnityEngine.UI.Text mTitleTxt;
    protected UnityEngine.UI.Button mBackBtn;
    protected UnityEngine.UI.Image mMedalIcon;
    protected UnityEngine.UI.Text mMadelNum;
    protected UnityEngine.UI.Text mNameTxt;
    protected ComMonsterCard mSelfMonster1;
    protected ComMonsterCard mSelfMonster2;
    protected ComMonsterCard mSelfMonster3;
    protected UnityEngine.UI.Text mOpponentNameTxt;
    protected UnityEngine.UI.Text mOpponentMadelNum;
    protected UnityEngine.UI.Image mOpponentMedalIcon;
    protected ComMonsterCard mOpponentMonster3;
    protected ComMonsterCard mOpponentMonster2;
    protected ComMonsterCard mOpponentMonster1;

    internal override GameObject GetViewPrefab()
    {
        // Returns the prefab stored under the key UIPopupPVPSwitchBattle.
        return (AllPrefabs.inst.getAsset<GameObject>("UIPopupPVPSwitchBattle"));
    }
    protected override void OnCreated()
    {
        base.OnCreated();
        var transRoot = base.transform;
        if (transRoot == ViewMgr.root.transform)
        {
            return;
        }
        this.mTitleTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transRoot, "titleTxt");
        // The title is set to an initial string right after lookup, so titleTxt must resolve to a
        // Text for binding to continue.
        this.mTitleTxt.text = @"mission name";
        this.mBackBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transRoot, "backBtn");
        // The back button is the only control wired in this view.
        EventTriggerListener.Get(this.mBackBtn.gameObject).onClick = this.OnButtonClick;
        // Self widgets sit under selfContainer and opponent widgets under opponentContainer. The
        // two sides use different child names, for example madelNum versus opponentMadelNum, so a
        // self path cannot be reused for the opponent by swapping the container name alone.
        this.mMedalIcon = BaseTools.FindProperty<UnityEngine.UI.Image>(transRoot, "selfContainer/medalIcon");
        this.mMadelNum = BaseTools.FindProperty<UnityEngine.UI.Text>(transRoot, "selfContainer/madelNum");
        this.mMadelNum.text = @"New Text";
        this.mNameTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transRoot, "selfContainer/nameTxt");
        this.mNameTxt.text = @"New Text";
        // Each slot number in a field name matches the node name: mSelfMonster1 reads
        // selfContainer/selfMonster1 and mOpponentMonster1 reads
        // opponentContainer/opponentMonster1, whatever order the lookups run in.
        this.mSelfMonster1 = BaseTools.FindProperty<ComMonsterCard>(transRoot, "selfContainer/selfMonster1");
        this.mSelfMonster2 = BaseTools.FindProperty<ComMonsterCard>(transRoot, "selfContainer/selfMonster2");
        this.mSelfMonster3 = BaseTools.FindProperty<ComMonsterCard>(transRoot, "selfContainer/selfMonster3");
        this.mOpponentNameTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transRoot, "opponentContainer/opponentNameTxt");
        this.mOpponentNameTxt.text = @"New Text";
        this.mOpponentMadelNum = BaseTools.FindProperty<UnityEngine.UI.Text>(transRoot, "opponentContainer/opponentMadelNum");
        this.mOpponentMadelNum.text = @"New Text";
        this.mOpponentMedalIcon = BaseTools.FindProperty<UnityEngine.UI.Image>(transRoot, "opponentContainer/opponentMedalIcon");
        this.mOpponentMonster3 = BaseTools.FindProperty<ComMonsterCard>(transRoot, "opponentContainer/opponentMonster3");
        this.mOpponentMonster2 = BaseTools.FindProperty<ComMonsterCard>(transRoot, "opponentContainer/opponentMonster2");
        this.mOpponentMonster1 = BaseTools.FindProperty<ComMonsterCard>(transRoot, "opponentContainer/opponentMonster1");
    }
}
/// <summary>
/// Binds the power-up confirm popup: a target card with its name, five source cards, a cost icon
/// and text, a description, and confirm and cancel buttons.
/// </summary>
public class BaseUIPopupPowerUpConfirmPanelView : ViewBase {
    protected UnityEngine.UI.Text mTitleTxt;
    protected UnityEngine.RectTransform mContentContainer;
    protected ComMonsterCard mTargetMonsterItem;
    protected UnityEngine.UI.Text mTargetNameTxt;
    protected ComMonsterCard mSourceMonsterItem1;
    protected ComMonsterCard mSourceMonsterItem2;
    protected ComMonsterCard mSourceMonsterItem3;
    protected ComMonsterCard mSourceMonsterItem4;
    protected ComMonsterCard mSourceMonsterItem5;
    protected UnityEngine.UI.Image mCostIconImg;
    protected UnityEngine.UI.Text mCostTxt;
    protected UnityEngine.UI.Text mDescTxt;
    protected UnityEngine.UI.Button mConfirmBtn;
    protected UnityEngine.UI.Button mCancelBtn;

    internal override GameObject GetViewPrefab()
    {
        // Returns the prefab stored under the key UIPopupPowerUpConfirmPanel.
        return (AllPrefabs.inst.getAsset<GameObject>("UIPopupPowerUpConfirmPanel"));
    }
    protected override void OnCreated()
    {
        base.OnCreated();
        var transRoot = base.transform;
        if (transRoot == ViewMgr.root.transform)
        {
            return;
        }
        this.mTitleTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transRoot, "titleTxt");
        this.mTitleTxt.text = @"New Text";
        this.mContentContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transRoot, "contentContainer");
        // The target card and its name text share the Image node under contentContainer.
        this.mTargetMonsterItem = BaseTools.FindProperty<ComMonsterCard>(transRoot, "contentContainer/Image/targetMonsterItem");
        this.mTargetNameTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transRoot, "contentContainer/Image/targetNameTxt");
        this.mTargetNameTxt.text = @"New Text";
        // Each source card sits under a wrapper whose number is one higher than the card's. For
        // example, sourceMonsterItem1 is under Image2 and sourceMonsterItem5 is under Image6, so
        // editing the prefab's wrapper names shifts these paths.
        this.mSourceMonsterItem1 = BaseTools.FindProperty<ComMonsterCard>(transRoot, "contentContainer/Image2/sourceMonsterItem1");
        this.mSourceMonsterItem2 = BaseTools.FindProperty<ComMonsterCard>(transRoot, "contentContainer/Image3/sourceMonsterItem2");
        this.mSourceMonsterItem3 = BaseTools.FindProperty<ComMonsterCard>(transRoot, "contentContainer/Image4/sourceMonsterItem3");
        this.mSourceMonsterItem4 = BaseTools.FindProperty<ComMonsterCard>(transRoot, "contentContainer/Image5/sourceMonsterItem4");
        this.mSourceMonsterItem5 = BaseTools.FindProperty<ComMonsterCard>(transRoot, "contentContainer/Image6/sourceMonsterItem5");
        // costIconImg, costTxt and descTxt are direct children of the root, outside
        // contentContainer.
        this.mCostIconImg = BaseTools.FindProperty<UnityEngine.UI.Image>(transRoot, "costIconImg");
        this.mCostTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transRoot, "costTxt");
        this.mCostTxt.text = @"New Text";
        this.mDescTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transRoot, "descTxt");
        this.mDescTxt.text = @"New TextNew TextNew";
        // Both buttons live under a node literally named GameObject. That name is part of both
        // paths, so renaming it in the prefab breaks both lookups.
        this.mConfirmBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transRoot, "GameObject/confirmBtn");
        EventTriggerListener.Get(this.mConfirmBtn.gameObject).onClick = this.OnButtonClick;
        this.mCancelBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transRoot, "GameObject/cancelBtn");
        EventTriggerListener.Get(this.mCancelBtn.gameObject).onClick = this.OnButtonClick;
    }
}
/// <summary>
/// Binds the pre-battle popup. The left panel holds the team slots, a spirit slot with its button
/// and the team tabs. The right panel holds the monster scroll view, a count, add, order and filter
/// controls, a leader button and a battle button with its label, number and cost icon.
/// </summary>
public class BaseUIPopupPreBattleView : ViewBase {
    protected UnityEngine.Animator mLeftBg;
    protected UnityEngine.UI.Button mBtnEditTeam;
    protected UnityEngine.UI.ScrollRect mMask;
    protected UnityEngine.RectTransform mTeamContainer;
    protected UnityEngine.UI.Image mSpiritContainer;
    protected UnityEngine.UI.Image mSpiritIcon;
    protected UnityEngine.UI.Button mSpiritBtn;
    protected UnityEngine.UI.Image mAddSpiritImg;
    protected UnityEngine.RectTransform mMonsterContainer3;
    protected UnityEngine.RectTransform mMonsterContainer2;
    protected UnityEngine.RectTransform mMonsterContainer1;
    protected UnityEngine.RectTransform mTeamTabContainer;
    protected UnityEngine.UI.Text mTesamLabel;
    protected UnityEngine.Animator mRightBg;
    protected UnityEngine.UI.Text mMonsterLabel;
    protected ScrollView mScrollView;
    protected UnityEngine.UI.Text mCountTxt;
    protected GameButton mAddBtn;
    protected ComPopupList mOrderList;
    protected UnityEngine.UI.Button mOrderBtn;
    protected ComPopupList mTypeFilter;
    protected UnityEngine.UI.Button mLeaderBtn;
    protected UnityEngine.UI.Button mBattleBtn;
    protected UnityEngine.UI.Text mLabelTxt;
    protected UnityEngine.UI.Text mNumberTxt;
    protected UnityEngine.UI.Image mCostIconImg;

    internal override GameObject GetViewPrefab()
    {
        // Returns the prefab stored under the key UIPopupPreBattle.
        return (AllPrefabs.inst.getAsset<GameObject>("UIPopupPreBattle"));
    }
    protected override void OnCreated()
    {
        base.OnCreated();
        var transRoot = base.transform;
        if (transRoot == ViewMgr.root.transform)
        {
            return;
        }
        // leftBg and rightBg are bound as Animator components, so those nodes must carry an
        // Animator. Their children are still resolved by full path from transRoot, not from these
        // fields.
        this.mLeftBg = BaseTools.FindProperty<UnityEngine.Animator>(transRoot, "contents/leftBg");
        this.mBtnEditTeam = BaseTools.FindProperty<UnityEngine.UI.Button>(transRoot, "contents/leftBg/btnEditTeam");
        EventTriggerListener.Get(this.mBtnEditTeam.gameObject).onClick = this.OnButtonClick;
        this.mMask = BaseTools.FindProperty<UnityEngine.UI.ScrollRect>(transRoot, "contents/leftBg/mask");
        this.mTeamContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transRoot, "contents/leftBg/mask/teamContainer");
        // spiritContainer is bound as an Image. spiritIcon is reached through an extra
        // iconContainer node beneath it.
        this.mSpiritContainer = BaseTools.FindProperty<UnityEngine.UI.Image>(transRoot, "contents/leftBg/mask/teamContainer/spiritContainer");
        this.mSpiritIcon = BaseTools.FindProperty<UnityEngine.UI.Image>(transRoot, "contents/leftBg/mask/teamContainer/spiritContainer/iconContainer/spiritIcon");
        // spiritBtn is a sibling of spiritContainer under teamContainer. addSpiritImg is a child
        // of the button, not of the container.
        this.mSpiritBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transRoot, "contents/leftBg/mask/teamContainer/spiritBtn");
        EventTriggerListener.Get(this.mSpiritBtn.gameObject).onClick = this.OnButtonClick;
        this.mAddSpiritImg = BaseTools.FindProperty<UnityEngine.UI.Image>(transRoot, "contents/leftBg/mask/teamContainer/spiritBtn/addSpiritImg");
        // The three monster containers are only located here; nothing is placed in them during
        // binding.
        this.mMonsterContainer3 = BaseTools.FindProperty<UnityEngine.RectTransform>(transRoot, "contents/leftBg/mask/teamContainer/monsterContainer3");
        this.mMonsterContainer2 = BaseTools.FindProperty<UnityEngine.RectTransform>(transRoot, "contents/leftBg/mask/teamContainer/monsterContainer2");
        this.mMonsterContainer1 = BaseTools.FindProperty<UnityEngine.RectTransform>(transRoot, "contents/leftBg/mask/teamContainer/monsterContainer1");
        this.mTeamTabContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transRoot, "contents/leftBg/teamTabContainer");
        this.mTesamLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(transRoot, "contents/leftBg/tesamLabel");
        this.mTesamLabel.text = @"New Text";
        this.mRightBg = BaseTools.FindProperty<UnityEngine.Animator>(transRoot, "contents/rightBg");
        this.mMonsterLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(transRoot, "contents/rightBg/monsterLabel");
        this.mMonsterLabel.text = @"New Text";
        this.mScrollView = BaseTools.FindProperty<ScrollView>(transRoot, "contents/rightBg/scrollView");
        this.mCountTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transRoot, "contents/rightBg/countTxt");
        // The count label starts at a fixed string, which later code must overwrite once real
        // counts are known.
        this.mCountTxt.text = @"20/30";
        this.mAddBtn = BaseTools.FindProperty<GameButton>(transRoot, "contents/rightBg/addBtn");
        EventTriggerListener.Get(this.mAddBtn.gameObject).onClick = this.OnButtonClick;
        // The two ComPopupList components are located but not wired. Listeners go to six controls:
        // btnEditTeam, spiritBtn, addBtn, orderBtn, leaderBtn and battleBtn.
        this.mOrderList = BaseTools.FindProperty<ComPopupList>(transRoot, "contents/rightBg/orderList");
        this.mOrderBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transRoot, "contents/rightBg/orderBtn");
        EventTriggerListener.Get(this.mOrderBtn.gameObject).onClick = this.OnButtonClick;
        this.mTypeFilter = BaseTools.FindProperty<ComPopupList>(transRoot, "contents/rightBg/typeFilter");
        this.mLeaderBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transRoot, "contents/rightBg/leaderBtn");
        EventTriggerListener.Get(this.mLeaderBtn.gameObject).onClick = this.OnButtonClick;
        this.mBattleBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transRoot, "contents/rightBg/battleBtn");
        EventTriggerListener.Get(this.mBattleBtn.gameObject).onClick = this.OnButtonClick;
        // labelTxt, numberTxt and costIconImg are children of battleBtn, so their paths change if
        // the button is moved or renamed in the prefab.
        this.mLabelTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transRoot, "contents/rightBg/battleBtn/labelTxt");
        this.mLabelTxt.text = @"Battle";
        this.mNumberTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transRoot, "contents/rightBg/battleBtn/numberTxt");
        this.mNumberTxt.text = @"88";
        this.mCostIconImg = BaseTools.FindProperty<UnityEngine.UI.Image>(transRoot, "contents/rightBg/battleBtn/costIconImg");
    }
}
/// <summary>
/// Binds the ratings popup: left and right Animator containers and an entry container holding three
/// groups (like, rate and feedback), each with a Buttons node.
/// </summary>
public class BaseUIPopupRatingsView : ViewBase {
    protected UnityEngine.Animator mLeftContainer;
    protected UnityEngine.Animator mRightContainer;
    protected UnityEngine.RectTransform mEntryContainer;
    protected UnityEngine.RectTransform mLikeContainer;
    protected UnityEngine.UI.Button mDislikeBtn;
    protected UnityEngine.UI.Button mLikeBtn;
    protected UnityEngine.RectTransform mRateContainer;
    protected UnityEngine.UI.Button mRateNeverBtn;
    protected UnityEngine.UI.Button mRateLaterBtn;
    protected UnityEngine.UI.Button mRateNowBtn;
    protected UnityEngine.RectTransform mFeedbackContainer;
    protected UnityEngine.UI.Button mFeedbackNoBtn;
    protected UnityEngine.UI.Button mFeedbackBtn;

    internal override GameObject GetViewPrefab()
    {
        // Returns the prefab stored under the key UIPopupRatings.
        return (AllPrefabs.inst.getAsset<GameObject>("UIPopupRatings"));
    }
    protected override void OnCreated()
    {
        base.OnCreated();
        var transRoot = base.transform;
        if (transRoot == ViewMgr.root.transform)
        {
            return;
        }
        this.mLeftContainer = BaseTools.FindProperty<UnityEngine.Animator>(transRoot, "contents/leftContainer");
        this.mRightContainer = BaseTools.FindProperty<UnityEngine.Animator>(transRoot, "contents/rightContainer");
        // Every group path starts with contents/rightContainer/innerImage/entryContainer. The
        // group and button nodes below it use capitalised names, unlike the rest of the path.
        this.mEntryContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transRoot, "contents/rightContainer/innerImage/entryContainer");
        this.mLikeContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transRoot, "contents/rightContainer/innerImage/entryContainer/LikeContainer");
        // All seven buttons across the three groups call the same OnButtonClick: two in the like
        // group, three in the rate group and two in the feedback group.
        this.mDislikeBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transRoot, "contents/rightContainer/innerImage/entryContainer/LikeContainer/Buttons/DislikeBtn");
        EventTriggerListener.Get(this.mDislikeBtn.gameObject).onClick = this.OnButtonClick;
        this.mLikeBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transRoot, "contents/rightContainer/innerImage/entryContainer/LikeContainer/Buttons/LikeBtn");
        EventTriggerListener.Get(this.mLikeBtn.gameObject).onClick = this.OnButtonClick;
        this.mRateContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transRoot, "contents/rightContainer/innerImage/entryContainer/RateContainer");
        this.mRateNeverBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transRoot, "contents/rightContainer/innerImage/entryContainer/RateContainer/Buttons/RateNeverBtn");
        EventTriggerListener.Get(this.mRateNeverBtn.gameObject).onClick = this.OnButtonClick;
        this.mRateLaterBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transRoot, "contents/rightContainer/innerImage/entryContainer/RateContainer/Buttons/RateLaterBtn");
        EventTriggerListener.Get(this.mRateLaterBtn.gameObject).onClick = this.OnButtonClick;
        this.mRateNowBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transRoot, "contents/rightContainer/innerImage/entryContainer/RateContainer/Buttons/RateNowBtn");
        EventTriggerListener.Get(this.mRateNowBtn.gameObject).onClick = this.OnButtonClick;
        this.mFeedbackContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transRoot, "contents/rightContainer/innerImage/entryContainer/FeedbackContainer");
        this.mFeedbackNoBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transRoot, "contents/rightContainer/innerImage/entryContainer/FeedbackContainer/Buttons/FeedbackNoBtn");
        EventTriggerListener.Get(this.mFeedbackNoBtn.gameObject).onClick = this.OnButtonClick;
        this.mFeedbackBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transRoot, "contents/rightContainer/innerImage/entryContainer/FeedbackContainer/Buttons/FeedbackBtn");
        EventTriggerListener.Get(this.mFeedbackBtn.gameObject).onClick = this.OnButtonClick;
    }
}
/// <summary>
/// Binds the settings popup: a tab container, a close button and a content container, all under the
/// content node.
/// </summary>
public class BaseUIPopupSettingPanelView : ViewBase {
    protected UnityEngine.RectTransform mTabContainer;
    protected UnityEngine.UI.Button mCloseBtn;
    protected UnityEngine.RectTransform mContentContainer;

    internal override GameObject GetViewPrefab()
    {
        // Returns the prefab stored under the key UIPopupSettingPanel.
        return (AllPrefabs.inst.getAsset<GameObject>("UIPopupSettingPanel"));
    }
    protected override void OnCreated()
    {
        base.OnCreated();
        var transRoot = base.transform;
        if (transRoot == ViewMgr.root.transform)
        {
            return;
        }
        this.mTabContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transRoot, "content/tabContainer");
        this.mCloseBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transRoot, "content/closeBtn");
        // Only the close button gets a listener; the tab and content containers are located and
        // left untouched.
        EventTriggerListener.Get(this.mCloseBtn.gameObject).onClick = this.OnButtonClick;
        this.mContentContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transRoot, "content/contentContainer");
    }
}
/// <summary>
/// Binds the special-deal popup: an NPC image on the left, and a title, an item container and a
/// close button on the right.
/// </summary>
public class BaseUIPopupSpecialDealView : ViewBase {
    protected UnityEngine.RectTransform mLeftContainer;
    protected UnityEngine.UI.Image mNpcImg;
    protected UnityEngine.RectTransform mRightContainer;
    protected UnityEngine.UI.Text mTitleTxt;
    protected UnityEngine.RectTransform mItemContainer;
    protected UnityEngine.UI.Button mCloseBtn;

    internal override GameObject GetViewPrefab()
    {
        // Returns the prefab stored under the key UIPopupSpecialDeal.
        return (AllPrefabs.inst.getAsset<GameObject>("UIPopupSpecialDeal"));
    }
    protected override void OnCreated()
    {
        base.OnCreated();
        var transRoot = base.transform;
        if (transRoot == ViewMgr.root.transform)
        {
            return;
        }
        this.mLeftContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transRoot, "contents/leftContainer");
        this.mNpcImg = BaseTools.FindProperty<UnityEngine.UI.Image>(transRoot, "contents/leftContainer/npcImg");
        this.mRightContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transRoot, "contents/rightContainer");
        this.mTitleTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transRoot, "contents/rightContainer/content/titleTxt");
        // The title is set right after lookup, so titleTxt must resolve to a Text before the item
        // container and close button can be bound.
        this.mTitleTxt.text = @"New Text";
        this.mItemContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transRoot, "contents/rightContainer/content/itemContainer");
        // closeBtn sits directly under rightContainer, not under its content node like titleTxt
        // and itemContainer.
        this.mCloseBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transRoot, "contents/rightContainer/closeBtn");
        EventTriggerListener.Get(this.mCloseBtn.gameObject).onClick = this.OnButtonClick;
    }
}
