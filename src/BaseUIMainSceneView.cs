/*
 * Binds the main scene prefab "UIMainScene". Unless the view is the ViewMgr root, OnCreated looks
 * up the settings and logout buttons at the top level and routes both to the one OnButtonClick
 * handler.
 */
using UnityEngine;
using UnityEngine.UI;

	public class BaseUIMainSceneView : ViewBase {

		#region == protected property should not be edit


		protected UnityEngine.UI.Button mSettingBtn;

		protected UnityEngine.UI.Button mLogoutBtn;


		#endregion
		#region == Setup

		internal override GameObject GetViewPrefab()
		{
			return AllPrefabs.inst.getAsset<GameObject>("UIMainScene");
		} 

		// init ui AccessTools
		protected override void OnCreated()
		{
			base.OnCreated();

			Transform tsf_ = base.transform;
			if (tsf_ == ViewMgr.root.transform)
				return;
	
					mSettingBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(tsf_,"settingBtn");
EventTriggerListener.Get(mSettingBtn.gameObject).onClick = OnButtonClick;
								mLogoutBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(tsf_,"logoutBtn");
EventTriggerListener.Get(mLogoutBtn.gameObject).onClick = OnButtonClick;
				}
		#endregion
	}
