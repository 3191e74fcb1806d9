/*
 * Binds the box reward screen. OnCreated finds the demo container with its RawImage, effect image
 * and reward item, then the hero texts, a row of six ComStar components and the card image,
 * keeping each in a protected field. Two buttons, the plain Button and the top mask, both send
 * clicks to the inherited OnButtonClick. Any difference in how they respond therefore depends on
 * that handler.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class BaseUIBoxRewardView : ViewBase {
    protected RectTransform mDemoContainer;
    protected RawImage mPrefabContainer;
    protected Image mFx;
    protected ComVictoryRewardItem mReward;
    protected Text mHeroName;
    protected Text mHeroTier;
    protected Text mRewardText;
    protected Button mButton;
    protected RectTransform mStarContainer;
    protected ComStar mComStar;
    protected ComStar mComStar__1_;
    protected ComStar mComStar__2_;
    protected ComStar mComStar__3_;
    protected ComStar mComStar__4_;
    protected ComStar mComStar__5_;
    protected Image mCard;
    protected Button mTopMask;
    //  UIBoxReward
    internal override GameObject GetViewPrefab() {
        return AllPrefabs.inst.getAsset<GameObject>("UIBoxReward");
    }
    protected override void OnCreated() {
        base.OnCreated();
        
        var t = transform;
        // On the root transform the lookups are skipped, leaving every field null.
        if(t == ViewMgr.root.transform) {
            return;
        }
        
        mDemoContainer = BaseTools.FindProperty<RectTransform>(t, "demoContainer");
        mPrefabContainer = BaseTools.FindProperty<RawImage>(t, "demoContainer/prefabContainer");
        mFx = BaseTools.FindProperty<Image>(t, "demoContainer/fx");
        mReward = BaseTools.FindProperty<ComVictoryRewardItem>(t, "demoContainer/reward");
        mHeroName = BaseTools.FindProperty<Text>(t, "heroName");
        // The hero name, hero tier and reward texts all start with the same caption.
        mHeroName.text = "Your Reward:";
        mHeroTier = BaseTools.FindProperty<Text>(t, "heroTier");
        mHeroTier.text = "Your Reward:";
        mRewardText = BaseTools.FindProperty<Text>(t, "RewardText");
        mRewardText.text = "Your Reward:";
        mButton = BaseTools.FindProperty<Button>(t, "Button");
        EventTriggerListener.Get(mButton.gameObject).onClick = OnButtonClick;
        mStarContainer = BaseTools.FindProperty<RectTransform>(t, "starContainer");
        mComStar = BaseTools.FindProperty<ComStar>(t, "starContainer/ComStar");
        // The star children keep their duplicated editor names, spaces and parentheses included,
        // so these paths must match them exactly. The field names replace those characters with
        // underscores.
        mComStar__1_ = BaseTools.FindProperty<ComStar>(t, "starContainer/ComStar (1)");
        mComStar__2_ = BaseTools.FindProperty<ComStar>(t, "starContainer/ComStar (2)");
        mComStar__3_ = BaseTools.FindProperty<ComStar>(t, "starContainer/ComStar (3)");
        mComStar__4_ = BaseTools.FindProperty<ComStar>(t, "starContainer/ComStar (4)");
        mComStar__5_ = BaseTools.FindProperty<ComStar>(t, "starContainer/ComStar (5)");
        mCard = BaseTools.FindProperty<Image>(t, "card");
        mTopMask = BaseTools.FindProperty<Button>(t, "topMask");
        // The top mask shares OnButtonClick with the Button above.
        EventTriggerListener.Get(mTopMask.gameObject).onClick = OnButtonClick;
    }
}
