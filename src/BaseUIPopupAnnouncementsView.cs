/*
 * Base view for the UIPopupAnnouncements prefab. OnCreated caches the contents image and the news
 * container with its label, scroll rect and content transform. It also finds a close button whose
 * clicks go to the inherited OnButtonClick, and gives the label its heading text.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUIPopupAnnouncementsView : ViewBase 
{
	protected Image mContents;
	protected RectTransform mNewsContainer;
	protected Text mNewsLabelText;
	protected ScrollRect mNewsScroll;
	protected RectTransform mNewsContent;
	protected Button mCloseButton;

	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UIPopupAnnouncements");
	}

	protected override void OnCreated()
	{
		base.OnCreated();
		var root = this.transform;
		if(root == ViewMgr.root.transform)
			return;
		mContents = BaseTools.FindProperty<Image>(root, "contents");
		mNewsContainer = BaseTools.FindProperty<RectTransform>(root, "contents/newsContainer");
		mNewsLabelText = BaseTools.FindProperty<Text>(root, "contents/newsContainer/newsLabelText");
		mNewsLabelText.text = "Announcements";
		mNewsScroll = BaseTools.FindProperty<ScrollRect>(root, "contents/newsContainer/newsScroll");
		// This lookup passes through a Viewport child that is not cached, so that child's name
		// must stay exactly as written here.
		mNewsContent = BaseTools.FindProperty<RectTransform>(root, "contents/newsContainer/newsScroll/Viewport/newsContent");
		mCloseButton = BaseTools.FindProperty<Button>(root, "contents/newsContainer/closeButton");
		EventTriggerListener.Get(mCloseButton.gameObject).onClick = OnButtonClick;
	}

}
