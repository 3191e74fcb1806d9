/// <summary>
/// Binds the hurt text prefab "UINormalHurtText" by finding its hp, bottom and top RectTransforms
/// in OnCreated. Nothing is wired or written, and the lookup is skipped when the view is the root.
/// </summary>
public class BaseUINormalHurtTextView : ViewBase
{
	protected UnityEngine.RectTransform mHp;
	protected UnityEngine.RectTransform mBottom;
	protected UnityEngine.RectTransform mTop;
	#region Override

	internal override UnityEngine.GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<UnityEngine.GameObject>("UINormalHurtText");
	}

	protected override void OnCreated()
	{
		base.OnCreated();

		var transform = base.transform;

		if (transform == ViewMgr.root.transform)
		{
			return;
		}

		mHp = BaseTools.FindProperty<UnityEngine.RectTransform>(transform, "hp");
		mBottom = BaseTools.FindProperty<UnityEngine.RectTransform>(transform, "bottom");
		mTop = BaseTools.FindProperty<UnityEngine.RectTransform>(transform, "top");
	}
	#endregion
}
