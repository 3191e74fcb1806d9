/*
 * Binds the UIAnimUnlockSlot prefab's components to protected fields. These are an Animator at the
 * contents root, a platform Image with a level container, a title, two RawImage monster containers
 * and an effect container. After the root check, OnCreated finds each one by its full path from
 * the view's transform. No button is bound and no click handler is wired.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUIAnimUnlockSlotView : ViewBase
{
    protected Animator mContents;
    protected Image mPlatform;
    protected RectTransform mLevelContainer;
    protected Text mTitleTxt;
    protected RawImage mMonsterContainer1;
    protected RawImage mMonsterContainer2;
    protected RectTransform mEffectContainer;
    
    internal override GameObject GetViewPrefab()
    {
        return AllPrefabs.inst.getAsset<GameObject>("UIAnimUnlockSlot");
    }
	
    protected override void OnCreated()
    {
        base.OnCreated();

        Transform tLocal = base.transform;
        // The method returns before any lookup when this view is the UI root, leaving every field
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
            // Only the level container itself is bound here; no labels under it are looked up,
            // unlike in the transcend view.
            mLevelContainer = BaseTools.FindProperty<RectTransform>(tFind, "contents/platform/levelContainer");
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
	}

}
