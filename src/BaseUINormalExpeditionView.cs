/// <summary>
/// Binds the expedition screen prefab "UINormalExpedition" to fields: three ComResourceEntry nodes,
/// a back button wired to OnButtonClick, a title text reset to "New Text", and a scroll area with
/// its mission container. All lookups happen in OnCreated and are skipped when the view is the
/// root.
/// </summary>
public class BaseUINormalExpeditionView : ViewBase
{
	protected ComResourceEntry mComResourceEnergy;
	protected ComResourceEntry mComResourceCoin;
	protected ComResourceEntry mComResourceDiamond;
	protected UnityEngine.UI.Button mBtnBack;
	protected UnityEngine.UI.Text mTitleTxt;
	protected UnityEngine.UI.ScrollRect mContentMask;
	protected UnityEngine.RectTransform mMissionContainer;
	#region Override

	internal override UnityEngine.GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<UnityEngine.GameObject>("UINormalExpedition");
	}

	protected override void OnCreated()
	{
		base.OnCreated();

		var transform = base.transform;

		if (transform == ViewMgr.root.transform)
		{
			return;
		}

		// The three resource entries are only found here; none of them gets a click handler.
		mComResourceEnergy = BaseTools.FindProperty<ComResourceEntry>(transform, "ComResourceEnergy");
		mComResourceCoin = BaseTools.FindProperty<ComResourceEntry>(transform, "ComResourceCoin");
		mComResourceDiamond = BaseTools.FindProperty<ComResourceEntry>(transform, "ComResourceDiamond");
		mBtnBack = BaseTools.FindProperty<UnityEngine.UI.Button>(transform, "btnBack");
		EventTriggerListener.Get(mBtnBack.gameObject).onClick = OnButtonClick;
		mTitleTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform, "titleTxt");
		mTitleTxt.text = "New Text";
		mContentMask = BaseTools.FindProperty<UnityEngine.UI.ScrollRect>(transform, "contentMask");
		// The mission container sits two levels below the ScrollRect, under contentMask/content.
		mMissionContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform, "contentMask/content/missionContainer");
	}
	#endregion
}
