/*
 * Binds the UIAnimPowerup prefab's components to protected fields. These cover an effect
 * container, a RawImage under the monster container, and a result area with an OK button and
 * property container. They also cover five card containers and a power group with level text,
 * progress bar, progress text and icon. The rest are icons and labels for title, position, type,
 * tier and name. After the root check, OnCreated looks up each one by its full path from the
 * view's transform and writes fixed strings into every Text. It routes clicks on both the OK
 * button and the progress bar to OnButtonClick.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUIAnimPowerupView : ViewBase
{
    protected RectTransform mContents;
    protected RectTransform mEffectContainer;
    /// <summary>
    /// This is a RawImage rather than a container transform. It is found under
    /// contents/monsterContainer, whose own node is not bound to any field.
    /// </summary>
    protected RawImage mDemoContainer;
    protected RectTransform mResultContainer;
    protected Button mOkBtn;
    protected RectTransform mPropertyContainer;
    protected RectTransform mCardContainer1;
    protected RectTransform mCardContainer2;
    protected RectTransform mCardContainer3;
    protected RectTransform mCardContainer4;
    protected RectTransform mCardContainer5;
    protected Text mLevelTxt;
    protected Slider mProgressBar;
    protected Text mProgressTxt;
    protected Image mPowerIcon;
    protected Text mTitleTxt;
    protected Image mPositionIcon;
    protected Text mTypeLabel;
    protected Image mTypeIcon;
    protected Text mPositionLabel;
    protected Text mTierLabel;
    protected Text mNameLabel;
    
    internal override GameObject GetViewPrefab()
    {
        return AllPrefabs.inst.getAsset<GameObject>("UIAnimPowerup");
    }
	
    protected override void OnCreated()
    {
        base.OnCreated();

        Transform tLocal = base.transform;
        // The method returns before any lookup when this view is the UI root, so every field stays
        // null in that case.
        if (tLocal == ViewMgr.root.transform)
        {
            return;
        }

        {
            var tFind = tLocal;
            mContents = BaseTools.FindProperty<RectTransform>(tFind, "contents");
        }

        {
            var tFind = tLocal;
            mEffectContainer = BaseTools.FindProperty<RectTransform>(tFind, "contents/effectContainer");
        }

        {
            var tFind = tLocal;
            // The intermediate monsterContainer node only has to exist for this full path to
            // resolve.
            mDemoContainer = BaseTools.FindProperty<RawImage>(tFind, "contents/monsterContainer/demoContainer");
        }

        {
            var tFind = tLocal;
            mResultContainer = BaseTools.FindProperty<RectTransform>(tFind, "contents/resultContainer");
        }

        {
            var tFind = tLocal;
            mOkBtn = BaseTools.FindProperty<Button>(tFind, "contents/resultContainer/okBtn");
            EventTriggerListener.Get(mOkBtn.gameObject).onClick = OnButtonClick;
            // This is looked up in the same block as the OK button, so a throw from the button
            // lookup or listener call also leaves it unbound.
            mPropertyContainer = BaseTools.FindProperty<RectTransform>(tFind, "contents/resultContainer/propertyContainer");
        }

        {
            var tFind = tLocal;
            mCardContainer1 = BaseTools.FindProperty<RectTransform>(tFind, "contents/cardContainer1");
        }

        {
            var tFind = tLocal;
            mCardContainer2 = BaseTools.FindProperty<RectTransform>(tFind, "contents/cardContainer2");
        }

        {
            var tFind = tLocal;
            mCardContainer3 = BaseTools.FindProperty<RectTransform>(tFind, "contents/cardContainer3");
        }

        {
            var tFind = tLocal;
            mCardContainer4 = BaseTools.FindProperty<RectTransform>(tFind, "contents/cardContainer4");
        }

        {
            var tFind = tLocal;
            mCardContainer5 = BaseTools.FindProperty<RectTransform>(tFind, "contents/cardContainer5");
        }

        {
            var tFind = tLocal;
            mLevelTxt = BaseTools.FindProperty<Text>(tFind, "contents/powerContainer/levelTxt");
            mLevelTxt.text = "Lv.23";
        }

        {
            var tFind = tLocal;
            mProgressBar = BaseTools.FindProperty<Slider>(tFind, "contents/powerContainer/progressBar");
            // The Slider's GameObject gets a click listener wired to the same OnButtonClick as the
            // OK button.
            EventTriggerListener.Get(mProgressBar.gameObject).onClick = OnButtonClick;
        }

        {
            var tFind = tLocal;
            mProgressTxt = BaseTools.FindProperty<Text>(tFind, "contents/powerContainer/progressTxt");
            mProgressTxt.text = "1000/2000";
        }

        {
            var tFind = tLocal;
            // The power, position and type icons get no value written here, so they keep whatever
            // sprite the prefab assigned.
            mPowerIcon = BaseTools.FindProperty<Image>(tFind, "contents/powerContainer/powerIcon");
        }

        {
            var tFind = tLocal;
            mTitleTxt = BaseTools.FindProperty<Text>(tFind, "contents/titleTxt");
            mTitleTxt.text = "New Text";
        }

        {
            var tFind = tLocal;
            mPositionIcon = BaseTools.FindProperty<Image>(tFind, "contents/positionIcon");
        }

        {
            var tFind = tLocal;
            mTypeLabel = BaseTools.FindProperty<Text>(tFind, "contents/typeLabel");
            // The type, position, tier and name labels all receive the same fixed string, which
            // replaces their prefab text.
            mTypeLabel.text = "Monster Name";
        }

        {
            var tFind = tLocal;
            mTypeIcon = BaseTools.FindProperty<Image>(tFind, "contents/typeIcon");
        }

        {
            var tFind = tLocal;
            mPositionLabel = BaseTools.FindProperty<Text>(tFind, "contents/positionLabel");
            mPositionLabel.text = "Monster Name";
        }

        {
            var tFind = tLocal;
            mTierLabel = BaseTools.FindProperty<Text>(tFind, "contents/tierLabel");
            mTierLabel.text = "Monster Name";
        }

        {
            var tFind = tLocal;
            mNameLabel = BaseTools.FindProperty<Text>(tFind, "contents/nameLabel");
            mNameLabel.text = "Monster Name";
        }
	}

}
