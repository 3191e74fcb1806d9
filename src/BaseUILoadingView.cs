/*
 * Binds the loading screen prefab "UILoading". Unless the view is the ViewMgr root, it looks up
 * its single "Image" child into mImage and sets up nothing else.
 */
using UnityEngine;
using UnityEngine.UI;

	public class BaseUILoadingView : ViewBase {

		#region == protected property should not be edit


		protected UnityEngine.UI.Image mImage;


		#endregion
		#region == Setup

		internal override GameObject GetViewPrefab()
		{
			return AllPrefabs.inst.getAsset<GameObject>("UILoading");
		} 

		// init ui AccessTools
		protected override void OnCreated()
		{
			base.OnCreated();

			Transform tsf_ = base.transform;
			if (tsf_ == ViewMgr.root.transform)
				return;
	
										mImage = BaseTools.FindProperty<UnityEngine.UI.Image>(tsf_,"Image");
				}
		#endregion
	}
