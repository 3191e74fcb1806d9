/*
 * Binds the UIAnimTranscend prefab's components to protected fields. These are an Animator at the
 * contents root and a platform Image holding a level container with current and next level labels.
 * They also include a title, two RawImage monster containers, an effect container and an OK
 * button. OnCreated skips all lookups for a view on the UI root. Otherwise it finds each node by
 * its full path from the view's transform.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUIAnimTranscendView : ViewBase
{
    protected Animator mContents;
    protected Image mPlatform;
    protected RectTransform mLevelContainer;
    protected Text mLevelTxt;
    protected Text mLevelNext;
    protected Text mTitleTxt;
    protected RawImage mMonsterContainer1;
    protected RawImage mMonsterContainer2;
    protected RectTransform mEffectContainer;
    protected Button mOkBtn;
    
    internal override GameObject GetViewPrefab()
    {
        return AllPrefabs.inst.getAsset<GameObject>("UIAnimTranscend");
    }
	
    protected override void OnCreated()
    {
        base.OnCreated();

        Transform tLocal = base.transform;
        // When the view's transform is the UI root's, the method returns here and all fields stay
        // null.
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
            mPlatform = BaseTools.FindProperty<Image>(tFind, "contents/platform");
        }

        {
            var tFind = tLocal;
            mLevelContainer = BaseTools.FindProperty<RectTransform>(tFind, "contents/platform/levelContainer");
        }

        {
            var tFind = tLocal;
            mLevelTxt = BaseTools.FindProperty<Text>(tFind, "contents/platform/levelContainer/levelTxt");
            // Both level labels start with the same fixed number string, so they read alike until
            // other code sets them.
            mLevelTxt.text = "32";
        }

        {
            var tFind = tLocal;
            mLevelNext = BaseTools.FindProperty<Text>(tFind, "contents/platform/levelContainer/levelNext");
            mLevelNext.text = "32";
        }

        {
            var tFind = tLocal;
            mTitleTxt = BaseTools.FindProperty<Text>(tFind, "contents/titleTxt");
            mTitleTxt.text = "New Text";
        }

        {
            var tFind = tLocal;
            mMonsterContainer1 = BaseTools.FindProperty<RawImage>(tFind, "contents/monsterContainer1");
        }

        {
            var tFind = tLocal;
            mMonsterContainer2 = BaseTools.FindProperty<RawImage>(tFind, "contents/monsterContainer2");
        }

        {
            var tFind = tLocal;
            mEffectContainer = BaseTools.FindProperty<RectTransform>(tFind, "contents/effectContainer");
        }

        {
            var tFind = tLocal;
            mOkBtn = BaseTools.FindProperty<Button>(tFind, "contents/okBtn");
            // OK button clicks go to OnButtonClick, and the = assignment replaces any handler
            // already on the listener.
            EventTriggerListener.Get(mOkBtn.gameObject).onClick = OnButtonClick;
        }
	}

}
