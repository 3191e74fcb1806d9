/// <summary>
/// Binds the bottom block bar prefab to typed fields: GetViewPrefab supplies the
/// "UINormalBlockBottom" asset, and OnCreated looks up each named child under the view's transform
/// and stores it. The bar holds eight ComBlockItem groups inside container, each with bord, top and
/// bg buttons, plus a spirit gauge group and the auto and setting buttons. Every button and
/// GameButton it finds is wired to the single OnButtonClick handler, so that one method receives
/// all clicks from this view. The fields are filled only after OnCreated runs, and only when the
/// view is not the root.
/// </summary>
public class BaseUINormalBlockBottomView : ViewBase
{
	protected UnityEngine.UI.Image mBg;
	protected UnityEngine.RectTransform mContainer;
	/// <summary>
	/// mBord and mTop belong to the unnumbered ComBlockItem; from mBord1 and mTop1 on, the suffix
	/// equals the number in the item's name.
	/// </summary>
	protected GameButton mBord;
	protected GameButton mTop;
	/// <summary>
	/// The bg suffix runs one ahead of the item number: mBg1 is the bg of the unnumbered
	/// ComBlockItem and mBg8 is the bg of ComBlockItem (7). mBg on its own is the bar's background
	/// Image, not an item.
	/// </summary>
	protected GameButton mBg1;
	protected GameButton mBord1;
	protected GameButton mTop1;
	protected GameButton mBg2;
	protected GameButton mBord2;
	protected GameButton mTop2;
	protected GameButton mBg3;
	protected GameButton mBord3;
	protected GameButton mTop3;
	protected GameButton mBg4;
	protected GameButton mBord4;
	protected GameButton mTop4;
	protected GameButton mBg5;
	protected GameButton mBord5;
	protected GameButton mTop5;
	protected GameButton mBg6;
	protected GameButton mBord6;
	protected GameButton mTop6;
	protected GameButton mBg7;
	protected GameButton mBord7;
	protected GameButton mTop7;
	protected GameButton mBg8;
	protected UnityEngine.RectTransform mSpirit;
	protected UnityEngine.UI.Image mBar_spirits;
	protected UnityEngine.UI.Image mFlash0;
	protected UnityEngine.UI.Image mFlash1;
	protected UnityEngine.UI.Image mFlash2;
	protected UnityEngine.UI.Image mIcon_bg;
	protected UnityEngine.UI.Image mIcon_spirit;
	protected UnityEngine.UI.Button mBtn_auto;
	protected UnityEngine.UI.Image mBtn_auto_img;
	protected UnityEngine.UI.Image mAuto_lock;
	protected UnityEngine.UI.Button mBtn_setting;
	#region Override

	/// <summary>
	/// Looks up the prefab by the key "UINormalBlockBottom", which must match the asset's name as
	/// registered in AllPrefabs.
	/// </summary>
	internal override UnityEngine.GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<UnityEngine.GameObject>("UINormalBlockBottom");
	}

	protected override void OnCreated()
	{
		// Runs the base setup before any child lookup below.
		base.OnCreated();

		var transform = base.transform;

		// When this view sits on the root transform, the method stops here, so every field below
		// stays unassigned and code that uses them must not expect them to be set.
		if (transform == ViewMgr.root.transform)
		{
			return;
		}

		// Each path is relative to this view's transform and must match the prefab hierarchy
		// exactly, including the space and parentheses in copied names such as "ComBlockItem (1)".
		mBg = BaseTools.FindProperty<UnityEngine.UI.Image>(transform, "bg");
		mContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform, "container");
		mBord = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem/bord");
		// Assigning onClick with = replaces any handler already on that listener. All controls
		// share OnButtonClick, so that handler must tell the sender apart itself.
		EventTriggerListener.Get(mBord.gameObject).onClick = OnButtonClick;
		mTop = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem/top");
		EventTriggerListener.Get(mTop.gameObject).onClick = OnButtonClick;
		mBg1 = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem/bg");
		EventTriggerListener.Get(mBg1.gameObject).onClick = OnButtonClick;
		mBord1 = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem (1)/bord");
		EventTriggerListener.Get(mBord1.gameObject).onClick = OnButtonClick;
		mTop1 = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem (1)/top");
		EventTriggerListener.Get(mTop1.gameObject).onClick = OnButtonClick;
		mBg2 = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem (1)/bg");
		EventTriggerListener.Get(mBg2.gameObject).onClick = OnButtonClick;
		mBord2 = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem (2)/bord");
		EventTriggerListener.Get(mBord2.gameObject).onClick = OnButtonClick;
		mTop2 = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem (2)/top");
		EventTriggerListener.Get(mTop2.gameObject).onClick = OnButtonClick;
		mBg3 = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem (2)/bg");
		EventTriggerListener.Get(mBg3.gameObject).onClick = OnButtonClick;
		mBord3 = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem (3)/bord");
		EventTriggerListener.Get(mBord3.gameObject).onClick = OnButtonClick;
		mTop3 = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem (3)/top");
		EventTriggerListener.Get(mTop3.gameObject).onClick = OnButtonClick;
		// Worked example of the offset: ComBlockItem (3) yields mBord3 and mTop3 from its bord and
		// top, but mBg4 from its bg.
		mBg4 = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem (3)/bg");
		EventTriggerListener.Get(mBg4.gameObject).onClick = OnButtonClick;
		mBord4 = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem (4)/bord");
		EventTriggerListener.Get(mBord4.gameObject).onClick = OnButtonClick;
		mTop4 = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem (4)/top");
		EventTriggerListener.Get(mTop4.gameObject).onClick = OnButtonClick;
		mBg5 = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem (4)/bg");
		EventTriggerListener.Get(mBg5.gameObject).onClick = OnButtonClick;
		mBord5 = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem (5)/bord");
		EventTriggerListener.Get(mBord5.gameObject).onClick = OnButtonClick;
		mTop5 = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem (5)/top");
		EventTriggerListener.Get(mTop5.gameObject).onClick = OnButtonClick;
		mBg6 = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem (5)/bg");
		EventTriggerListener.Get(mBg6.gameObject).onClick = OnButtonClick;
		mBord6 = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem (6)/bord");
		EventTriggerListener.Get(mBord6.gameObject).onClick = OnButtonClick;
		mTop6 = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem (6)/top");
		EventTriggerListener.Get(mTop6.gameObject).onClick = OnButtonClick;
		mBg7 = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem (6)/bg");
		EventTriggerListener.Get(mBg7.gameObject).onClick = OnButtonClick;
		mBord7 = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem (7)/bord");
		EventTriggerListener.Get(mBord7.gameObject).onClick = OnButtonClick;
		mTop7 = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem (7)/top");
		EventTriggerListener.Get(mTop7.gameObject).onClick = OnButtonClick;
		mBg8 = BaseTools.FindProperty<GameButton>(transform, "container/ComBlockItem (7)/bg");
		EventTriggerListener.Get(mBg8.gameObject).onClick = OnButtonClick;
		// The spirit group is only found, not wired: the bar, the three flash images and the two
		// icons take no click handlers.
		mSpirit = BaseTools.FindProperty<UnityEngine.RectTransform>(transform, "spirit");
		mBar_spirits = BaseTools.FindProperty<UnityEngine.UI.Image>(transform, "spirit/bar_spirits");
		mFlash0 = BaseTools.FindProperty<UnityEngine.UI.Image>(transform, "spirit/flash0");
		mFlash1 = BaseTools.FindProperty<UnityEngine.UI.Image>(transform, "spirit/flash1");
		mFlash2 = BaseTools.FindProperty<UnityEngine.UI.Image>(transform, "spirit/flash2");
		mIcon_bg = BaseTools.FindProperty<UnityEngine.UI.Image>(transform, "spirit/icon_bg");
		mIcon_spirit = BaseTools.FindProperty<UnityEngine.UI.Image>(transform, "spirit/icon_spirit");
		// Of the nodes outside container, only btn_auto and btn_setting get click handlers;
		// btn_auto_img and auto_lock are Images found beneath btn_auto.
		mBtn_auto = BaseTools.FindProperty<UnityEngine.UI.Button>(transform, "btn_auto");
		EventTriggerListener.Get(mBtn_auto.gameObject).onClick = OnButtonClick;
		mBtn_auto_img = BaseTools.FindProperty<UnityEngine.UI.Image>(transform, "btn_auto/btn_auto_img");
		mAuto_lock = BaseTools.FindProperty<UnityEngine.UI.Image>(transform, "btn_auto/auto_lock");
		mBtn_setting = BaseTools.FindProperty<UnityEngine.UI.Button>(transform, "btn_setting");
		EventTriggerListener.Get(mBtn_setting.gameObject).onClick = OnButtonClick;
	}
	#endregion
}
