/// <summary>
/// Binds the farm screen prefab "UINormalFarm": an Animator on contents, a label set to "Orchard",
/// and a scroll area with its entry container, all found in OnCreated unless the view is the root.
/// </summary>
public class BaseUINormalFarmView : ViewBase
{
	protected UnityEngine.Animator mContents;
	protected UnityEngine.UI.Text mLabelTxt;
	protected UnityEngine.UI.ScrollRect mEntryMask;
	protected UnityEngine.RectTransform mEntryContainer;
	#region Override

	internal override UnityEngine.GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<UnityEngine.GameObject>("UINormalFarm");
	}

	protected override void OnCreated()
	{
		base.OnCreated();

		var transform = base.transform;

		if (transform == ViewMgr.root.transform)
		{
			return;
		}

		mContents = BaseTools.FindProperty<UnityEngine.Animator>(transform, "contents");
		mLabelTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform, "contents/labelTxt");
		// The label text is written at creation and overwrites whatever the prefab holds.
		mLabelTxt.text = "Orchard";
		mEntryMask = BaseTools.FindProperty<UnityEngine.UI.ScrollRect>(transform, "contents/entryMask");
		mEntryContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform, "contents/entryMask/entryContainer");
	}
	#endregion
}
