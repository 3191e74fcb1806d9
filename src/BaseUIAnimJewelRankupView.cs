/*
 * Binds the UIAnimJewelRankup prefab's components to protected fields for a subclass to fill in.
 * The hierarchy has a result area with a property container of three effect labels and a name
 * label, plus a jewel container. It also has a platform holding six star slots, a title, an effect
 * container and an OK button. OnCreated returns early for a view on the UI root. Otherwise it
 * looks up each node by its full path from the view's transform, overwrites every label with a
 * fixed string and routes the OK button's clicks to OnButtonClick.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUIAnimJewelRankupView : ViewBase
{
    /// <summary>
    /// The contents root is bound as an Animator here, unlike the RectTransform bound at the same
    /// path in the powerup views.
    /// </summary>
    protected Animator mContents;
    protected RectTransform mResultContainer;
    protected RectTransform mPropertyContainer;
    protected Text mEffectLabel1;
    protected Text mEffectLabel2;
    protected Text mEffectLabel3;
    protected Text mNameTxt;
    protected RectTransform mJewelContainer;
    protected RectTransform mPlatform;
    protected RectTransform mStarContainer;
    protected RectTransform mStar1;
    protected ComStar mComStar1;
    protected RectTransform mStar2;
    protected ComStar mComStar2;
    protected RectTransform mStar3;
    protected ComStar mComStar3;
    protected RectTransform mStar4;
    protected ComStar mComStar4;
    protected RectTransform mStar5;
    protected ComStar mComStar5;
    protected RectTransform mStar6;
    protected ComStar mComStar6;
    protected Text mTitleTxt;
    protected RectTransform mEffectContainer;
    protected Button mOkBtn;
    
    internal override GameObject GetViewPrefab()
    {
        // This is the key for this view's prefab in AllPrefabs.
        return AllPrefabs.inst.getAsset<GameObject>("UIAnimJewelRankup");
    }
	
    protected override void OnCreated()
    {
        base.OnCreated();

        Transform tLocal = base.transform;
        // A view whose transform is the UI root's skips all lookups, and every field below then
        // stays null.
        if (tLocal == ViewMgr.root.transform)
        {
            return;
        }

        {
            var tFind = tLocal;
            mContents = BaseTools.FindProperty<Animator>(tFind, "contents");
        }

        {
            var tFind = tLocal;
            mResultContainer = BaseTools.FindProperty<RectTransform>(tFind, "contents/resultContainer");
        }

        {
            var tFind = tLocal;
            // This is found by its full path even though its parent was just found, because each
            // block starts again from tLocal.
            mPropertyContainer = BaseTools.FindProperty<RectTransform>(tFind, "contents/resultContainer/propertyContainer");
        }

        {
            var tFind = tLocal;
            mEffectLabel1 = BaseTools.FindProperty<Text>(tFind, "contents/resultContainer/propertyContainer/effectLabel1");
            // Each of the three effect labels is reset to the same fixed string, so none of the
            // prefab's text for them survives creation.
            mEffectLabel1.text = "New Text";
        }

        {
            var tFind = tLocal;
            mEffectLabel2 = BaseTools.FindProperty<Text>(tFind, "contents/resultContainer/propertyContainer/effectLabel2");
            mEffectLabel2.text = "New Text";
        }

        {
            var tFind = tLocal;
            mEffectLabel3 = BaseTools.FindProperty<Text>(tFind, "contents/resultContainer/propertyContainer/effectLabel3");
            mEffectLabel3.text = "New Text";
        }

        {
            var tFind = tLocal;
            mNameTxt = BaseTools.FindProperty<Text>(tFind, "contents/resultContainer/nameTxt");
            mNameTxt.text = "New Text";
        }

        {
            var tFind = tLocal;
            mJewelContainer = BaseTools.FindProperty<RectTransform>(tFind, "contents/jewelContainer");
        }

        {
            var tFind = tLocal;
            mPlatform = BaseTools.FindProperty<RectTransform>(tFind, "contents/platform");
        }

        {
            var tFind = tLocal;
            mStarContainer = BaseTools.FindProperty<RectTransform>(tFind, "contents/platform/starContainer");
        }

        {
            var tFind = tLocal;
            // Star slots one to six each pair a RectTransform with the ComStar on a child whose
            // name carries the same index.
            mStar1 = BaseTools.FindProperty<RectTransform>(tFind, "contents/platform/starContainer/star1");
            mComStar1 = BaseTools.FindProperty<ComStar>(tFind, "contents/platform/starContainer/star1/ComStar1");
        }

        {
            var tFind = tLocal;
            mStar2 = BaseTools.FindProperty<RectTransform>(tFind, "contents/platform/starContainer/star2");
            mComStar2 = BaseTools.FindProperty<ComStar>(tFind, "contents/platform/starContainer/star2/ComStar2");
        }

        {
            var tFind = tLocal;
            mStar3 = BaseTools.FindProperty<RectTransform>(tFind, "contents/platform/starContainer/star3");
            mComStar3 = BaseTools.FindProperty<ComStar>(tFind, "contents/platform/starContainer/star3/ComStar3");
        }

        {
            var tFind = tLocal;
            mStar4 = BaseTools.FindProperty<RectTransform>(tFind, "contents/platform/starContainer/star4");
            mComStar4 = BaseTools.FindProperty<ComStar>(tFind, "contents/platform/starContainer/star4/ComStar4");
        }

        {
            var tFind = tLocal;
            mStar5 = BaseTools.FindProperty<RectTransform>(tFind, "contents/platform/starContainer/star5");
            mComStar5 = BaseTools.FindProperty<ComStar>(tFind, "contents/platform/starContainer/star5/ComStar5");
        }

        {
            var tFind = tLocal;
            mStar6 = BaseTools.FindProperty<RectTransform>(tFind, "contents/platform/starContainer/star6");
            mComStar6 = BaseTools.FindProperty<ComStar>(tFind, "contents/platform/starContainer/star6/ComStar6");
        }

        {
            var tFind = tLocal;
            mTitleTxt = BaseTools.FindProperty<Text>(tFind, "contents/titleTxt");
            mTitleTxt.text = "New Text";
        }

        {
            var tFind = tLocal;
            mEffectContainer = BaseTools.FindProperty<RectTransform>(tFind, "contents/effectContainer");
        }

        {
            var tFind = tLocal;
            mOkBtn = BaseTools.FindProperty<Button>(tFind, "contents/okBtn");
            // Assigning onClick with = replaces any handler already on the listener.
            EventTriggerListener.Get(mOkBtn.gameObject).onClick = OnButtonClick;
        }
	}

}
