/*
 * Finds the two background images of the "UIMonsterBg" prefab after the base setup, and skips both
 * lookups on the view manager's root transform.
 */
using UnityEngine;
using UnityEngine.UI;
public class BaseUIMonsterBgView : ViewBase 
{   			
	protected UnityEngine.UI.Image mBg1;
	protected UnityEngine.UI.Image mBg2;

	internal override GameObject GetViewPrefab () {
		return AllPrefabs.inst.getAsset<GameObject>("UIMonsterBg");
	}

	// Use this for initialization
	protected override void OnCreated () {
		base.OnCreated ();

		Transform tr = transform;

		if (tr == ViewMgr.root.transform) {
			return;
		}

		mBg1 = BaseTools.FindProperty<UnityEngine.UI.Image>(tr, "bg1");
		mBg2 = BaseTools.FindProperty<UnityEngine.UI.Image>(tr, "bg2");
	}


}
