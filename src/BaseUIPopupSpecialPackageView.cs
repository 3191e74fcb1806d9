/*
 * Binds the special-package popup's controls. GetViewPrefab names the prefab asset to load.
 * OnCreated runs the base setup, then finds each child by its path under the view's transform and
 * stores it in a protected field that subclasses can use. The hierarchy has a left container with
 * an image, and a right container holding five item slots (background, icon, label), star images
 * and texts for slots 4 and 5, cancel and confirm buttons, a bottom label and a title. Text fields
 * get fixed initial strings as soon as they are found.
 */
using UnityEngine;
using VALRARIX;
//Generated File, do not modify!
public class BaseUIPopupSpecialPackageView : ViewBase
{
	/// <summary>
	/// OnCreated is the only code that fills these fields, so they are null until it runs and stay
	/// null if its guard returns early.
	/// </summary>
	protected Animator mLeftContainer;
	protected UnityEngine.UI.Image mNpcImg;
	protected Animator mRightContainer;
	protected RectTransform mItemContainer;
	protected UnityEngine.UI.Image mBg1;
	protected UnityEngine.UI.Image mBg3;
	protected UnityEngine.UI.Image mBg2;
	protected UnityEngine.UI.Image mBg4;
	protected UnityEngine.UI.Image mBg5;
	protected UnityEngine.UI.Image mIcon1;
	protected UnityEngine.UI.Image mIcon2;
	protected UnityEngine.UI.Image mIcon3;
	protected UnityEngine.UI.Image mIcon4;
	protected UnityEngine.UI.Image mIcon5;
	protected UnityEngine.UI.Text mItem1Label;
	protected UnityEngine.UI.Text mItem2Label;
	protected UnityEngine.UI.Text mItem3Label;
	protected UnityEngine.UI.Text mItem4Label;
	protected UnityEngine.UI.Text mItem5Label;
	protected UnityEngine.UI.Image mItem4star2;
	protected UnityEngine.UI.Image mItem4star1;
	protected UnityEngine.UI.Text mItem4starTxt2;
	protected UnityEngine.UI.Text mItem4starTxt1;
	protected UnityEngine.UI.Text mItem5starTxt1;
	protected UnityEngine.UI.Text mItem5starTxt2;
	protected UnityEngine.UI.Image mItem5star1;
	protected UnityEngine.UI.Image mItem5star2;
	protected ComGameButton mCancelBtn;
	protected ComGameButton mConfirmBtn;
	protected UnityEngine.UI.Text mBottomLabel;
	protected UnityEngine.UI.Text mTitleTxt;

	/// <summary>
	/// Looks the prefab up by asset name in the shared AllPrefabs registry, so renaming the asset
	/// means changing this string.
	/// </summary>
	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UIPopupSpecialPackage");
	}

	/// <summary>
	/// base.OnCreated runs first, so any setup in ViewBase is done before the fields are bound.
	/// </summary>
	protected override void OnCreated()
	{
		// Set up control bindings

		base.OnCreated();
		Transform containerTransform = transform;
		// When this view's transform is the view manager's root transform, nothing below runs and
		// every control field stays null.
		if (containerTransform == ViewMgr.root.transform) return;

		// Paths are relative to the view's own transform and follow the prefab hierarchy, so
		// renaming or moving a child in the prefab requires changing the matching string here.
		mLeftContainer	=	BaseTools.FindProperty<Animator>(containerTransform, "contents/leftContainer");
		mNpcImg	=	BaseTools.FindProperty<UnityEngine.UI.Image>(containerTransform, "contents/leftContainer/npcImg");
		mRightContainer	=	BaseTools.FindProperty<Animator>(containerTransform, "contents/rightContainer");
		mItemContainer	=	BaseTools.FindProperty<RectTransform>(containerTransform, "contents/rightContainer/content/itemContainer");
		// Backgrounds are bound in the order 1, 3, 2, 4, 5. The order has no effect because each
		// lookup is independent.
		mBg1	=	BaseTools.FindProperty<UnityEngine.UI.Image>(containerTransform, "contents/rightContainer/content/itemContainer/bg1");
		mBg3	=	BaseTools.FindProperty<UnityEngine.UI.Image>(containerTransform, "contents/rightContainer/content/itemContainer/bg3");
		mBg2	=	BaseTools.FindProperty<UnityEngine.UI.Image>(containerTransform, "contents/rightContainer/content/itemContainer/bg2");
		mBg4	=	BaseTools.FindProperty<UnityEngine.UI.Image>(containerTransform, "contents/rightContainer/content/itemContainer/bg4");
		mBg5	=	BaseTools.FindProperty<UnityEngine.UI.Image>(containerTransform, "contents/rightContainer/content/itemContainer/bg5");
		mIcon1	=	BaseTools.FindProperty<UnityEngine.UI.Image>(containerTransform, "contents/rightContainer/content/itemContainer/icon1");
		mIcon2	=	BaseTools.FindProperty<UnityEngine.UI.Image>(containerTransform, "contents/rightContainer/content/itemContainer/icon2");
		mIcon3	=	BaseTools.FindProperty<UnityEngine.UI.Image>(containerTransform, "contents/rightContainer/content/itemContainer/icon3");
		mIcon4	=	BaseTools.FindProperty<UnityEngine.UI.Image>(containerTransform, "contents/rightContainer/content/itemContainer/icon4");
		mIcon5	=	BaseTools.FindProperty<UnityEngine.UI.Image>(containerTransform, "contents/rightContainer/content/itemContainer/icon5");
		// Each label is dereferenced right after its lookup to set its text, so these paths must
		// resolve to a Text component.
		mItem1Label	=	BaseTools.FindProperty<UnityEngine.UI.Text>(containerTransform, "contents/rightContainer/content/itemContainer/item1Label");
		mItem1Label.text = "New Text";
		mItem2Label	=	BaseTools.FindProperty<UnityEngine.UI.Text>(containerTransform, "contents/rightContainer/content/itemContainer/item2Label");
		mItem2Label.text = "New Text";
		mItem3Label	=	BaseTools.FindProperty<UnityEngine.UI.Text>(containerTransform, "contents/rightContainer/content/itemContainer/item3Label");
		mItem3Label.text = "New Text";
		mItem4Label	=	BaseTools.FindProperty<UnityEngine.UI.Text>(containerTransform, "contents/rightContainer/content/itemContainer/item4Label");
		mItem4Label.text = "New Text";
		mItem5Label	=	BaseTools.FindProperty<UnityEngine.UI.Text>(containerTransform, "contents/rightContainer/content/itemContainer/item5Label");
		mItem5Label.text = "New Text";
		mItem4star2	=	BaseTools.FindProperty<UnityEngine.UI.Image>(containerTransform, "contents/rightContainer/content/itemContainer/item4star2");
		mItem4star1	=	BaseTools.FindProperty<UnityEngine.UI.Image>(containerTransform, "contents/rightContainer/content/itemContainer/item4star1");
		mItem4starTxt2	=	BaseTools.FindProperty<UnityEngine.UI.Text>(containerTransform, "contents/rightContainer/content/itemContainer/item4starTxt2");
		// Star texts for slots 4 and 5 start as "- 1" on the txt2 label and "1" on the txt1 label,
		// while the star images beside them are only bound and not changed.
		mItem4starTxt2.text = "- 1";
		mItem4starTxt1	=	BaseTools.FindProperty<UnityEngine.UI.Text>(containerTransform, "contents/rightContainer/content/itemContainer/item4starTxt1");
		mItem4starTxt1.text = "1";
		mItem5starTxt1	=	BaseTools.FindProperty<UnityEngine.UI.Text>(containerTransform, "contents/rightContainer/content/itemContainer/item5starTxt1");
		mItem5starTxt1.text = "1";
		mItem5starTxt2	=	BaseTools.FindProperty<UnityEngine.UI.Text>(containerTransform, "contents/rightContainer/content/itemContainer/item5starTxt2");
		mItem5starTxt2.text = "- 1";
		mItem5star1	=	BaseTools.FindProperty<UnityEngine.UI.Image>(containerTransform, "contents/rightContainer/content/itemContainer/item5star1");
		mItem5star2	=	BaseTools.FindProperty<UnityEngine.UI.Image>(containerTransform, "contents/rightContainer/content/itemContainer/item5star2");
		// The buttons sit under buttonContainer, a sibling of itemContainer, and no click handler
		// is attached to them here.
		mCancelBtn	=	BaseTools.FindProperty<ComGameButton>(containerTransform, "contents/rightContainer/content/buttonContainer/cancelBtn");
		mConfirmBtn	=	BaseTools.FindProperty<ComGameButton>(containerTransform, "contents/rightContainer/content/buttonContainer/confirmBtn");
		mBottomLabel	=	BaseTools.FindProperty<UnityEngine.UI.Text>(containerTransform, "contents/rightContainer/content/bottomLabel");
		mBottomLabel.text = "New Text";
		// The title hangs directly under rightContainer rather than under its content node.
		mTitleTxt	=	BaseTools.FindProperty<UnityEngine.UI.Text>(containerTransform, "contents/rightContainer/titleTxt");
		mTitleTxt.text = "New Text";
	}

}
