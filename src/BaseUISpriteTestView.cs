/*
 * Binds the sprite test view. OnCreated looks up the OK button, an image, a name input field and
 * an info text by path under the view's transform, routes the button's clicks to OnButtonClick and
 * gives the info text an initial string.
 */
using UnityEngine;
using VALRARIX;
//Generated File, do not modify!
public class BaseUISpriteTestView : ViewBase
{
	protected UnityEngine.UI.Button mBtnOK;
	protected UnityEngine.UI.Image mImage;
	protected UnityEngine.UI.InputField mTxtName;
	protected UnityEngine.UI.Text mInfo;

	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UISpriteTest");
	}

	protected override void OnCreated()
	{
		// Set up control bindings

		base.OnCreated();
		Transform containerTransform = transform;
		if (containerTransform == ViewMgr.root.transform) return;

		mBtnOK	=	BaseTools.FindProperty<UnityEngine.UI.Button>(containerTransform, "btnOK");
		EventTriggerListener.Get(mBtnOK.gameObject).onClick = OnButtonClick;
		mImage	=	BaseTools.FindProperty<UnityEngine.UI.Image>(containerTransform, "GameObject/Image");
		// The path contains a space and parentheses, so the child object's name must match it
		// character for character.
		mTxtName	=	BaseTools.FindProperty<UnityEngine.UI.InputField>(containerTransform, "GameObject (1)/txtName");
		mInfo	=	BaseTools.FindProperty<UnityEngine.UI.Text>(containerTransform, "info");
		mInfo.text = "New Text";
	}

}
