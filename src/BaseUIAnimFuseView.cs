/*
 * Binds the components of the UIAnimFuse prefab to protected fields for subclasses to use.
 * GetViewPrefab supplies the prefab asset by name. After the base class has run, OnCreated looks
 * up each component by a slash-separated path starting from the view's own transform. Two text
 * labels get a fixed string straight away, and the OK button's clicks are wired to OnButtonClick.
 * Every lookup after the root check relies on the prefab hierarchy matching these paths exactly.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUIAnimFuseView : ViewBase
{
    /// <summary>
    /// Only OnCreated fills these fields. All of them stay null when the view sits on the UI root,
    /// so subclasses cannot assume they are set.
    /// </summary>
    protected Animator mContents;
    protected Text mNameTxt;
    protected Canvas mPlatform;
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
    protected Canvas mMonsterContainer1;
    protected Canvas mMonsterContainer2;
    protected RectTransform mEffectContainer;
    protected Button mOkBtn;
    
    /// <summary>
    /// The string is this view's asset key in AllPrefabs.
    /// </summary>
    internal override GameObject GetViewPrefab()
    {
        return AllPrefabs.inst.getAsset<GameObject>("UIAnimFuse");
    }
	
    protected override void OnCreated()
    {
        base.OnCreated();

        // When this view's transform is the UI root's transform, the method returns before any
        // lookup and every field below stays null.
        Transform tLocal = base.transform;
        if (tLocal == ViewMgr.root.transform)
        {
            return;
        }

        {
            // Each block starts again from tLocal, so every path runs from the view's transform
            // rather than from the node found before it. Moving a node in the prefab means editing
            // its full path here.
            var tFind = tLocal;
            mContents = BaseTools.FindProperty<Animator>(tFind, "contents");
        }

        {
            var tFind = tLocal;
            mNameTxt = BaseTools.FindProperty<Text>(tFind, "contents/nameTxt");
            // This replaces whatever text the prefab held with a fixed string. If the lookup
            // yields null, this dereference throws and the rest of OnCreated is skipped.
            mNameTxt.text = "New Text";
        }

        {
            var tFind = tLocal;
            mPlatform = BaseTools.FindProperty<Canvas>(tFind, "contents/platform");
        }

        {
            var tFind = tLocal;
            mStarContainer = BaseTools.FindProperty<RectTransform>(tFind, "contents/platform/starContainer");
        }

        {
            var tFind = tLocal;
            // Each star slot is bound twice: once as its RectTransform, and once as the ComStar on
            // a child named with the same index. There are six slots in total.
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
            mMonsterContainer1 = BaseTools.FindProperty<Canvas>(tFind, "contents/monsterContainer1");
        }

        {
            var tFind = tLocal;
            mMonsterContainer2 = BaseTools.FindProperty<Canvas>(tFind, "contents/monsterContainer2");
        }

        {
            var tFind = tLocal;
            mEffectContainer = BaseTools.FindProperty<RectTransform>(tFind, "contents/effectContainer");
        }

        {
            var tFind = tLocal;
            mOkBtn = BaseTools.FindProperty<Button>(tFind, "contents/okBtn");
            // Assigning with = replaces any onClick delegate already set on this listener instead
            // of adding to it.
            EventTriggerListener.Get(mOkBtn.gameObject).onClick = OnButtonClick;
        }
	}

}
