/*
 * Binds the UIAnimJewelPowerup prefab's components to protected fields: five card containers, a
 * title, a level and progress group, and a result area with an OK button. OnCreated runs the base
 * setup and skips everything when the view is the UI root. Otherwise it finds each node by its
 * full path from the view's transform and writes fixed strings into the text labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUIAnimJewelPowerupView : ViewBase
{
    /// <summary>
    /// This stays null until OnCreated finds it, and remains null for a view on the UI root.
    /// </summary>
    protected RectTransform mContents;
    protected RectTransform mCardContainer1;
    protected RectTransform mCardContainer2;
    protected RectTransform mCardContainer3;
    protected RectTransform mCardContainer4;
    protected RectTransform mCardContainer5;
    protected Text mTitleTxt;
    protected Text mLevelTxt;
    protected Slider mProgressBar;
    protected Text mProgressTxt;
    protected RectTransform mResultContainer;
    protected Button mOkBtn;
    protected RectTransform mPropertyContainer;
    
    internal override GameObject GetViewPrefab()
    {
        return AllPrefabs.inst.getAsset<GameObject>("UIAnimJewelPowerup");
    }
	
    protected override void OnCreated()
    {
        base.OnCreated();

        Transform tLocal = base.transform;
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
            mTitleTxt = BaseTools.FindProperty<Text>(tFind, "contents/titleTxt");
            mTitleTxt.text = "New Text";
        }

        {
            var tFind = tLocal;
            mLevelTxt = BaseTools.FindProperty<Text>(tFind, "contents/powerContainer/levelTxt");
            // Fixed sample strings go into the level and progress labels, so the prefab's own text
            // is replaced at creation.
            mLevelTxt.text = "Lv.23";
        }

        {
            var tFind = tLocal;
            mProgressBar = BaseTools.FindProperty<Slider>(tFind, "contents/powerContainer/progressBar");
            // A click listener is attached to the Slider's GameObject. Clicks on the progress bar
            // therefore reach the same OnButtonClick handler as the OK button.
            EventTriggerListener.Get(mProgressBar.gameObject).onClick = OnButtonClick;
        }

        {
            var tFind = tLocal;
            mProgressTxt = BaseTools.FindProperty<Text>(tFind, "contents/powerContainer/progressTxt");
            mProgressTxt.text = "1000/2000";
        }

        {
            var tFind = tLocal;
            mResultContainer = BaseTools.FindProperty<RectTransform>(tFind, "contents/resultContainer");
        }

        {
            var tFind = tLocal;
            mOkBtn = BaseTools.FindProperty<Button>(tFind, "contents/resultContainer/okBtn");
            EventTriggerListener.Get(mOkBtn.gameObject).onClick = OnButtonClick;
            // The property container is found in the OK button's block but by its own full path.
            // It depends on the button only in that a throw from the button lookup or listener
            // call would stop it being bound.
            mPropertyContainer = BaseTools.FindProperty<RectTransform>(tFind, "contents/resultContainer/propertyContainer");
        }
	}

}
