/*
 * Binds the monster details screen: it names the UIMonsterDetails prefab for the view system and,
 * once the view exists, finds each widget by its path under the view's transform and stores it in
 * a protected field for subclasses. The seven action buttons, the close button, the collection
 * button and the progress bar all send clicks to the one inherited OnButtonClick handler. Four
 * texts get fixed starting strings. The disabled-state images live under a separate 'GameObject 1'
 * branch, apart from the buttons, so moving either branch in the prefab means updating both sets
 * of paths. Every field stays null if OnCreated takes its early return.
 */
using UnityEngine;

using DG.Tweening;

using UnityEngine.UI;

public class BaseUIMonsterDetailsView : ViewBase
{
    /// <summary>
    /// Action buttons found under the 'GameObject' child; OnCreated points each one's click at
    /// OnButtonClick.
    /// </summary>
    protected Button mInfoBtn;
    protected Button mFeedBtn;
    protected Button mSkillBtn;
    protected Button mRankBtn;
    protected Button mMergeBtn;
    protected Button _powerupBtn;
    protected Button mRunesBtn;
    protected Button mCloseBtn;
    protected ComResourceEntry mComResourceDiamond;
    protected ComResourceEntry mComResourceCoin;
    protected ScrollRect mContainerMask;
    protected RectTransform mMonsterContainer;
    protected RectTransform mLeftContainer;
    protected RectTransform mMonsterBaseInfo;
    protected Text mLabelTxt;
    protected Image mModifierImg;
    protected RawImage mPrefabContainer;
    protected Text mLevelTxt;
    protected Slider mComProgressBar;
    protected Text mProgressTxt;
    protected RectTransform mStarContainer;
    protected RectTransform mRightContainer;
    protected RectTransform mWholeContainer;
    /// <summary>
    /// Disabled-state images for the action buttons, found under 'GameObject 1' with one numbered
    /// child per image; the child numbers don't follow field order (feed is under 'GameObject 5',
    /// skill under 'GameObject 1').
    /// </summary>
    protected Image mInfoBtnDisable;
    protected Image mFeedBtnDisable;
    protected Image mSkillBtnDisable;
    protected Image mRankBtnDisable;
    protected Image mMergeBtnDisable;
    protected Image _powerupBtnDisable;
    protected Image mRunesBtnDisable;
    protected Button mCollectionBtn;
    internal override GameObject GetViewPrefab()
    {
        // Asset name the prefab is fetched by from AllPrefabs; it has to match the name the asset
        // is registered under.
        return AllPrefabs.inst.getAsset<GameObject>("UIMonsterDetails");
    }
    protected override void OnCreated()
    {
        // Base setup runs first, before any child lookups.
        base.OnCreated();
        Transform t = transform;
        // When this view sits on the view manager's root itself, skipping the lookups leaves every
        // field null, so subclass code can't assume they are set in that case.
        if (t == ViewMgr.root.transform)
        {
            return;
        }
        
        mInfoBtn = BaseTools.FindProperty<Button>(t, "GameObject/infoBtn");
        // Plain assignment replaces any click handler already on this listener rather than adding
        // to it; every control wired here shares OnButtonClick, so telling them apart depends on
        // what the listener passes to that handler.
        EventTriggerListener.Get(mInfoBtn.gameObject).onClick = OnButtonClick;
        mFeedBtn = BaseTools.FindProperty<Button>(t, "GameObject/feedBtn");
        EventTriggerListener.Get(mFeedBtn.gameObject).onClick = OnButtonClick;
        mSkillBtn = BaseTools.FindProperty<Button>(t, "GameObject/skillBtn");
        EventTriggerListener.Get(mSkillBtn.gameObject).onClick = OnButtonClick;
        mRankBtn = BaseTools.FindProperty<Button>(t, "GameObject/rankBtn");
        EventTriggerListener.Get(mRankBtn.gameObject).onClick = OnButtonClick;
        mMergeBtn = BaseTools.FindProperty<Button>(t, "GameObject/mergeBtn");
        EventTriggerListener.Get(mMergeBtn.gameObject).onClick = OnButtonClick;
        _powerupBtn = BaseTools.FindProperty<Button>(t, "GameObject/powerUpBtn");
        EventTriggerListener.Get(_powerupBtn.gameObject).onClick = OnButtonClick;
        mRunesBtn = BaseTools.FindProperty<Button>(t, "GameObject/runesBtn");
        EventTriggerListener.Get(mRunesBtn.gameObject).onClick = OnButtonClick;
        // The close and collection buttons sit directly under the root, not in the 'GameObject'
        // group.
        mCloseBtn = BaseTools.FindProperty<Button>(t, "closeBtn");
        EventTriggerListener.Get(mCloseBtn.gameObject).onClick = OnButtonClick;
        // The resource displays are only stored; no listener is attached to them here.
        mComResourceDiamond = BaseTools.FindProperty<ComResourceEntry>(t, "ComResourceDiamond");
        mComResourceCoin = BaseTools.FindProperty<ComResourceEntry>(t, "ComResourceCoin");
        mContainerMask = BaseTools.FindProperty<ScrollRect>(t, "containerMask");
        mMonsterContainer = BaseTools.FindProperty<RectTransform>(t, "containerMask/monsterContainer");
        mLeftContainer = BaseTools.FindProperty<RectTransform>(t, "leftContainer");
        mMonsterBaseInfo = BaseTools.FindProperty<RectTransform>(t, "leftContainer/monsterBaseInfo");
        mLabelTxt = BaseTools.FindProperty<Text>(t, "leftContainer/monsterBaseInfo/labelTxt");
        // Starting text only; nothing in this class updates it afterwards.
        mLabelTxt.text  =  "Monster Name";
        mModifierImg = BaseTools.FindProperty<Image>(t, "leftContainer/monsterBaseInfo/modifierImg");
        mPrefabContainer = BaseTools.FindProperty<RawImage>(t, "leftContainer/monsterBaseInfo/prefabContainer");
        mLevelTxt = BaseTools.FindProperty<Text>(t, "leftContainer/monsterBaseInfo/levelTxt");
        mLevelTxt.text  =  "Lv.23";
        mComProgressBar = BaseTools.FindProperty<Slider>(t, "leftContainer/monsterBaseInfo/ComProgressBar");
        // The slider gets a click listener too, so taps on the progress bar reach the same
        // OnButtonClick as the buttons.
        EventTriggerListener.Get(mComProgressBar.gameObject).onClick = OnButtonClick;
        mProgressTxt = BaseTools.FindProperty<Text>(t, "leftContainer/monsterBaseInfo/progressTxt");
        mProgressTxt.text  =  "1000/2000";
        mStarContainer = BaseTools.FindProperty<RectTransform>(t, "leftContainer/monsterBaseInfo/starContainer");
        mRightContainer = BaseTools.FindProperty<RectTransform>(t, "rightContainer");
        mWholeContainer = BaseTools.FindProperty<RectTransform>(t, "wholeContainer");
        mInfoBtnDisable = BaseTools.FindProperty<Image>(t, "GameObject 1/GameObject/infoBtnDisable");
        mFeedBtnDisable = BaseTools.FindProperty<Image>(t, "GameObject 1/GameObject 5/feedBtnDisable");
        mSkillBtnDisable = BaseTools.FindProperty<Image>(t, "GameObject 1/GameObject 1/skillBtnDisable");
        mRankBtnDisable = BaseTools.FindProperty<Image>(t, "GameObject 1/GameObject 2/rankBtnDisable");
        mMergeBtnDisable = BaseTools.FindProperty<Image>(t, "GameObject 1/GameObject 6/mergeBtnDisable");
        _powerupBtnDisable = BaseTools.FindProperty<Image>(t, "GameObject 1/GameObject 3/powerUpBtnDisable");
        mRunesBtnDisable = BaseTools.FindProperty<Image>(t, "GameObject 1/GameObject 4/runesBtnDisable");
        mCollectionBtn = BaseTools.FindProperty<Button>(t, "CollectionBtn");
        EventTriggerListener.Get(mCollectionBtn.gameObject).onClick = OnButtonClick;
    }
}
