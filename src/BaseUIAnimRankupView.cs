/*
 * Binds the UIAnimRankup prefab's components to protected fields. These are an Animator on the
 * contents root, a RawImage monster container, and a platform with six star slots. They also
 * include a title and a name label, an effect container and an OK button. After base setup and the
 * UI-root check, OnCreated finds each node by its full path from the view's transform. It writes a
 * fixed string into both labels and routes the OK button to OnButtonClick.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUIAnimRankupView : ViewBase
{
    protected Animator mContents;
    /// <summary>
    /// This is a RawImage here, whereas the fuse view binds its monster containers as Canvas.
    /// </summary>
    protected RawImage mMonsterContainer1;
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
    protected Text mNameTxt;
    
    internal override GameObject GetViewPrefab()
    {
        return AllPrefabs.inst.getAsset<GameObject>("UIAnimRankup");
    }
	
    protected override void OnCreated()
    {
        base.OnCreated();

        Transform tLocal = base.transform;
        // When the view's transform is the UI root's, all lookups are skipped and every field
        // stays null.
        if (tLocal == ViewMgr.root.transform)
        {
            return;
        }

        {
            var tFind = tLocal;
            // The contents root is bound as an Animator, which gives subclasses access to the
            // animator on that node.
            mContents = BaseTools.FindProperty<Animator>(tFind, "contents");
        }

        {
            var tFind = tLocal;
            mMonsterContainer1 = BaseTools.FindProperty<RawImage>(tFind, "contents/monsterContainer1");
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
            // Each of the six star slots binds its RectTransform and the ComStar on a child named
            // with the same index.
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
            // Both text labels are reset to a fixed string at creation, which replaces the prefab
            // text.
            mTitleTxt.text = "New Text";
        }

        {
            var tFind = tLocal;
            mEffectContainer = BaseTools.FindProperty<RectTransform>(tFind, "contents/effectContainer");
        }

        {
            var tFind = tLocal;
            mOkBtn = BaseTools.FindProperty<Button>(tFind, "contents/okBtn");
            // The = assignment replaces any click handler previously set on this listener.
            EventTriggerListener.Get(mOkBtn.gameObject).onClick = OnButtonClick;
        }

        {
            var tFind = tLocal;
            // The name label is bound last, after the button. If any earlier lookup throws, this
            // field is never set.
            mNameTxt = BaseTools.FindProperty<Text>(tFind, "contents/nameTxt");
            mNameTxt.text = "New Text";
        }
	}

}
