/// <summary>
/// Binds the instance map prefab "UINormalInstanceMap": three background images, four dungeon
/// buttons and four map buttons under Container, plus a back button and a title text. OnCreated
/// finds each node by path and routes all nine buttons to the shared OnButtonClick, so that handler
/// must tell them apart by sender. Lookups are skipped when the view is the root.
/// </summary>
public class BaseUINormalInstanceMapView : ViewBase
{
	protected UnityEngine.UI.Image mBgImg;
	/// <summary>
	/// The double underscores stand for the space and parentheses in the node names "bgImg (1)" and
	/// "bgImg (2)".
	/// </summary>
	protected UnityEngine.UI.Image mBgImg__1_;
	protected UnityEngine.UI.Image mBgImg__2_;
	protected GameButton mDungeon1;
	protected GameButton mDungeon2;
	protected GameButton mDungeon3;
	protected GameButton mDungeon4;
	protected GameButton mMap1;
	protected GameButton mMap2;
	protected GameButton mMap3;
	protected GameButton mMap4;
	protected UnityEngine.UI.Text mTitleTxt;
	protected UnityEngine.UI.Button mBackBtn;
	#region Override

	internal override UnityEngine.GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<UnityEngine.GameObject>("UINormalInstanceMap");
	}

	protected override void OnCreated()
	{
		base.OnCreated();

		var transform = base.transform;

		if (transform == ViewMgr.root.transform)
		{
			return;
		}

		mBgImg = BaseTools.FindProperty<UnityEngine.UI.Image>(transform, "Container/bgImg");
		mBgImg__1_ = BaseTools.FindProperty<UnityEngine.UI.Image>(transform, "Container/bgImg (1)");
		mBgImg__2_ = BaseTools.FindProperty<UnityEngine.UI.Image>(transform, "Container/bgImg (2)");
		mDungeon1 = BaseTools.FindProperty<GameButton>(transform, "Container/dungeon1");
		EventTriggerListener.Get(mDungeon1.gameObject).onClick = OnButtonClick;
		mDungeon2 = BaseTools.FindProperty<GameButton>(transform, "Container/dungeon2");
		EventTriggerListener.Get(mDungeon2.gameObject).onClick = OnButtonClick;
		mDungeon3 = BaseTools.FindProperty<GameButton>(transform, "Container/dungeon3");
		EventTriggerListener.Get(mDungeon3.gameObject).onClick = OnButtonClick;
		mDungeon4 = BaseTools.FindProperty<GameButton>(transform, "Container/dungeon4");
		EventTriggerListener.Get(mDungeon4.gameObject).onClick = OnButtonClick;
		// The map buttons sit one level deeper, under Container/layout, while the dungeon buttons
		// are direct children of Container.
		mMap1 = BaseTools.FindProperty<GameButton>(transform, "Container/layout/map1");
		EventTriggerListener.Get(mMap1.gameObject).onClick = OnButtonClick;
		mMap2 = BaseTools.FindProperty<GameButton>(transform, "Container/layout/map2");
		EventTriggerListener.Get(mMap2.gameObject).onClick = OnButtonClick;
		mMap3 = BaseTools.FindProperty<GameButton>(transform, "Container/layout/map3");
		EventTriggerListener.Get(mMap3.gameObject).onClick = OnButtonClick;
		mMap4 = BaseTools.FindProperty<GameButton>(transform, "Container/layout/map4");
		EventTriggerListener.Get(mMap4.gameObject).onClick = OnButtonClick;
		// backBtn is found at the view's top level, outside Container.
		mBackBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transform, "backBtn");
		EventTriggerListener.Get(mBackBtn.gameObject).onClick = OnButtonClick;
		// The title text is only found; no starting string is written to it here.
		mTitleTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform, "Container/titleTxt");
	}
	#endregion
}
