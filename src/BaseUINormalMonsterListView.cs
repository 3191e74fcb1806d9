/*
 * Binds the UINormalMonsterList prefab to typed fields. GetViewPrefab supplies the prefab asset by
 * name. OnCreated first runs the base class, then finds each child by its slash-separated path
 * under the view's transform, writes fixed text into the labels and sends every clickable control
 * to the one inherited OnButtonClick handler. The protected fields are assigned only inside
 * OnCreated, after the root check, so subclasses should read them only once that call has
 * finished.
 */
using UnityEngine;
using UnityEngine.UI;
public class BaseUINormalMonsterListView : ViewBase
{
	protected UnityEngine.Animator mLeftBg;
	protected UnityEngine.UI.Button mBtnEditTeam;
	protected UnityEngine.UI.ScrollRect mMask;
	protected UnityEngine.RectTransform mTeamContainer;
	protected UnityEngine.UI.Image mSpiritContainer;
	protected UnityEngine.UI.Image mSpiritIcon;
	protected UnityEngine.UI.Button mSpiritBtn;
	protected UnityEngine.UI.Image mAddSpiritImg;
	protected UnityEngine.RectTransform mMonsterContainer3;
	protected UnityEngine.RectTransform mMonsterContainer2;
	protected UnityEngine.RectTransform mMonsterContainer1;
	protected UnityEngine.RectTransform mTeamTabContainer;
	protected UnityEngine.UI.Text mTesamLabel;
	protected UnityEngine.Animator mRightBg;
	protected UnityEngine.UI.Text mMonsterLabel;
	protected ScrollView mScrollView;
	protected UnityEngine.UI.Text mCountTxt;
	protected GameButton mAddBtn;
	protected UnityEngine.UI.Button mOrderBtn;
	protected ComPopupList mTypeFilter;
	protected UnityEngine.UI.Text mMonsterListLabel;
	protected UnityEngine.UI.Image mOrderFilter;
	protected UnityEngine.UI.ScrollRect mTemplate;
	protected UnityEngine.UI.Toggle mItem;
	protected UnityEngine.UI.Scrollbar mScrollbar;

	/// <summary>
	/// The returned prefab is fetched by this exact string, which has to match the name the asset
	/// is stored under in AllPrefabs.
	/// </summary>
	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UINormalMonsterList");
	}

	protected override void OnCreated()
	{
		// The base class's OnCreated runs before any lookup, so whatever it prepares is in place
		// first.
		base.OnCreated();
		var transform0 = transform;
		// When the view's own transform is the view manager's root transform, the method returns
		// before any lookup. Every field below then keeps its default null and no click handler is
		// attached.
		if (transform0 == ViewMgr.root.transform) { return; }
		mLeftBg = BaseTools.FindProperty<UnityEngine.Animator>(transform0, "contents/leftBg");
		mBtnEditTeam = BaseTools.FindProperty<UnityEngine.UI.Button>(transform0, "contents/leftBg/btnEditTeam");
		// Each registration uses =, so it replaces whatever onClick the listener returned by Get
		// already held instead of adding to it. All controls share OnButtonClick, so that handler
		// has to tell the sources apart.
		EventTriggerListener.Get(mBtnEditTeam.gameObject).onClick = OnButtonClick;
		mMask = BaseTools.FindProperty<UnityEngine.UI.ScrollRect>(transform0, "contents/leftBg/mask");
		mTeamContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/leftBg/mask/teamContainer");
		mSpiritContainer = BaseTools.FindProperty<UnityEngine.UI.Image>(transform0, "contents/leftBg/mask/teamContainer/spiritContainer");
		mSpiritIcon = BaseTools.FindProperty<UnityEngine.UI.Image>(transform0, "contents/leftBg/mask/teamContainer/spiritContainer/iconContainer/spiritIcon");
		mSpiritBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transform0, "contents/leftBg/mask/teamContainer/spiritBtn");
		EventTriggerListener.Get(mSpiritBtn.gameObject).onClick = OnButtonClick;
		mAddSpiritImg = BaseTools.FindProperty<UnityEngine.UI.Image>(transform0, "contents/leftBg/mask/teamContainer/spiritBtn/addSpiritImg");
		mMonsterContainer3 = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/leftBg/mask/teamContainer/monsterContainer3");
		mMonsterContainer2 = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/leftBg/mask/teamContainer/monsterContainer2");
		mMonsterContainer1 = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/leftBg/mask/teamContainer/monsterContainer1");
		mTeamTabContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/leftBg/teamTabContainer");
		mTesamLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "contents/leftBg/tesamLabel");
		// The same fixed placeholder is written on every creation and stays until other code
		// assigns a real value.
		mTesamLabel.text = "New Text";
		mRightBg = BaseTools.FindProperty<UnityEngine.Animator>(transform0, "contents/rightBg");
		mMonsterLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "contents/rightBg/monsterLabel");
		mMonsterLabel.text = "New Text";
		mScrollView = BaseTools.FindProperty<ScrollView>(transform0, "contents/rightBg/scrollView");
		mCountTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "contents/rightBg/countTxt");
		// The count label starts as the literal 20/30; nothing here derives it from data.
		mCountTxt.text = "20/30";
		mAddBtn = BaseTools.FindProperty<GameButton>(transform0, "contents/rightBg/addBtn");
		EventTriggerListener.Get(mAddBtn.gameObject).onClick = OnButtonClick;
		mOrderBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transform0, "contents/rightBg/orderBtn");
		EventTriggerListener.Get(mOrderBtn.gameObject).onClick = OnButtonClick;
		mTypeFilter = BaseTools.FindProperty<ComPopupList>(transform0, "contents/rightBg/typeFilter");
		mMonsterListLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "contents/rightBg/monsterListLabel");
		mMonsterListLabel.text = "New Text";
		mOrderFilter = BaseTools.FindProperty<UnityEngine.UI.Image>(transform0, "contents/rightBg/orderFilter");
		// Template, its Item toggle and the Scrollbar are found through orderFilter's path, so
		// renaming or moving that image node in the prefab breaks all three lookups.
		mTemplate = BaseTools.FindProperty<UnityEngine.UI.ScrollRect>(transform0, "contents/rightBg/orderFilter/Template");
		mItem = BaseTools.FindProperty<UnityEngine.UI.Toggle>(transform0, "contents/rightBg/orderFilter/Template/Viewport/Content/Item");
		// The Item toggle is wired to the same click handler as the buttons, through the event
		// listener and not through the Toggle's own value-change event.
		EventTriggerListener.Get(mItem.gameObject).onClick = OnButtonClick;
		mScrollbar = BaseTools.FindProperty<UnityEngine.UI.Scrollbar>(transform0, "contents/rightBg/orderFilter/Template/Scrollbar");
	}

	
}
