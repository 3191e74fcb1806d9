/*
 * Base view for the UINormalWorldMap prefab. OnCreated looks up a background image and fourteen
 * GameButton map markers under Container: chapter1 to chapter11 and dungeon1 to dungeon3. It also
 * finds a back button at the root and a difficultContainer holding easy, normal and hard
 * ComGameButtons. All eighteen buttons have their onClick set to the same inherited OnButtonClick,
 * so that handler decides what each press means. If the view's transform is ViewMgr.root's
 * transform, the method returns right after base.OnCreated and none of these fields are filled.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUINormalWorldMapView : ViewBase 
{
	protected Image mBgImg;
	/// <summary>
	/// The chapter fields are declared out of numeric order, and OnCreated fills them in that same
	/// order. The number in each field name matches the chapterN path it is read from.
	/// </summary>
	protected GameButton mChapter7;
	protected GameButton mChapter6;
	protected GameButton mChapter4;
	protected GameButton mChapter5;
	protected GameButton mChapter2;
	protected GameButton mChapter1;
	protected GameButton mChapter10;
	protected GameButton mChapter9;
	protected GameButton mChapter3;
	protected GameButton mChapter8;
	protected GameButton mChapter11;
	protected GameButton mDungeon2;
	protected GameButton mDungeon1;
	protected GameButton mDungeon3;
	protected Button mBackBtn;
	protected RectTransform mDifficultContainer;
	protected ComGameButton mEasyBtn;
	protected ComGameButton mNormalBtn;
	protected ComGameButton mHardBtn;

	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UINormalWorldMap");
	}

	protected override void OnCreated()
	{
		base.OnCreated();
		var root = this.transform;
		// Nothing below runs for the root view, so code that reads these fields has to allow for
		// them being null in that case.
		if(root == ViewMgr.root.transform)
			return;
		mBgImg = BaseTools.FindProperty<Image>(root, "Container/bgImg");
		mChapter7 = BaseTools.FindProperty<GameButton>(root, "Container/chapter7");
		// Assigning onClick replaces whatever handler that listener already held, rather than
		// adding a second one.
		EventTriggerListener.Get(mChapter7.gameObject).onClick = OnButtonClick;
		mChapter6 = BaseTools.FindProperty<GameButton>(root, "Container/chapter6");
		EventTriggerListener.Get(mChapter6.gameObject).onClick = OnButtonClick;
		mChapter4 = BaseTools.FindProperty<GameButton>(root, "Container/chapter4");
		EventTriggerListener.Get(mChapter4.gameObject).onClick = OnButtonClick;
		mChapter5 = BaseTools.FindProperty<GameButton>(root, "Container/chapter5");
		EventTriggerListener.Get(mChapter5.gameObject).onClick = OnButtonClick;
		mChapter2 = BaseTools.FindProperty<GameButton>(root, "Container/chapter2");
		EventTriggerListener.Get(mChapter2.gameObject).onClick = OnButtonClick;
		mChapter1 = BaseTools.FindProperty<GameButton>(root, "Container/chapter1");
		EventTriggerListener.Get(mChapter1.gameObject).onClick = OnButtonClick;
		mChapter10 = BaseTools.FindProperty<GameButton>(root, "Container/chapter10");
		EventTriggerListener.Get(mChapter10.gameObject).onClick = OnButtonClick;
		mChapter9 = BaseTools.FindProperty<GameButton>(root, "Container/chapter9");
		EventTriggerListener.Get(mChapter9.gameObject).onClick = OnButtonClick;
		mChapter3 = BaseTools.FindProperty<GameButton>(root, "Container/chapter3");
		EventTriggerListener.Get(mChapter3.gameObject).onClick = OnButtonClick;
		mChapter8 = BaseTools.FindProperty<GameButton>(root, "Container/chapter8");
		EventTriggerListener.Get(mChapter8.gameObject).onClick = OnButtonClick;
		mChapter11 = BaseTools.FindProperty<GameButton>(root, "Container/chapter11");
		EventTriggerListener.Get(mChapter11.gameObject).onClick = OnButtonClick;
		mDungeon2 = BaseTools.FindProperty<GameButton>(root, "Container/dungeon2");
		EventTriggerListener.Get(mDungeon2.gameObject).onClick = OnButtonClick;
		mDungeon1 = BaseTools.FindProperty<GameButton>(root, "Container/dungeon1");
		EventTriggerListener.Get(mDungeon1.gameObject).onClick = OnButtonClick;
		mDungeon3 = BaseTools.FindProperty<GameButton>(root, "Container/dungeon3");
		EventTriggerListener.Get(mDungeon3.gameObject).onClick = OnButtonClick;
		// The back button and the difficulty container sit at the prefab root, outside Container,
		// so their paths have no Container prefix.
		mBackBtn = BaseTools.FindProperty<Button>(root, "backBtn");
		EventTriggerListener.Get(mBackBtn.gameObject).onClick = OnButtonClick;
		mDifficultContainer = BaseTools.FindProperty<RectTransform>(root, "difficultContainer");
		mEasyBtn = BaseTools.FindProperty<ComGameButton>(root, "difficultContainer/easyBtn");
		// Each difficulty button's listener is attached to the ComGameButton's own GameObject,
		// found directly under difficultContainer.
		EventTriggerListener.Get(mEasyBtn.gameObject).onClick = OnButtonClick;
		mNormalBtn = BaseTools.FindProperty<ComGameButton>(root, "difficultContainer/normalBtn");
		EventTriggerListener.Get(mNormalBtn.gameObject).onClick = OnButtonClick;
		mHardBtn = BaseTools.FindProperty<ComGameButton>(root, "difficultContainer/hardBtn");
		EventTriggerListener.Get(mHardBtn.gameObject).onClick = OnButtonClick;
	}

}
