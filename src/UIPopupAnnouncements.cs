/*
 * Lists the loaded announcements as news items in the popup's content area, each in a language
 * picked for the player; the popup closes only from the close button. For each announcement the
 * player's language is used when present, then "en_US", then the first language it has. An
 * announcement with no languages is skipped.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using PB;
using VALRARIX;

public class UIPopupAnnouncements : BaseUIPopupAnnouncementsView, IForward, IModalless
{
    public UIPopupAnnouncements()
    {
    }

    public void onMaskClick()
    {
    }

    protected override void OnStarted()
    {
		foreach(Annoucement notification in MonoBehaviorSingleton<AnnouncementsLoader>.Instance.LoadedAnnouncements)
		{
			string language;
			string selectedLanguage = LangManager.getLangName( Session.userSettings.language );
			if(notification.languages.ContainsKey( selectedLanguage ))
			{
				language = selectedLanguage;
			}
			else if(notification.languages.ContainsKey( "en_US" ))
			{
				language = "en_US";
			}
			else if(notification.languages.Count > 0)
			{
				language =  notification.languages.First().Key;
			}
			else
			{
				continue;
			}

            // Items come from an object pool rather than new instances, and reparenting can change
            // their scale, so the scale is reset to one.
            GameObject ComNewsItem = MonoBehaviorSingleton<GameObjectPool>.Instance.Retrieve("ComNewsItem", null, (string)null);
            ComNewsItem newsItem = ComNewsItem.GetComponent<ComNewsItem>();
            ComNewsItem.transform.SetParent(mNewsContent);
            ComNewsItem.transform.localScale = UnityEngine.Vector3.one;
            newsItem.newsTitle.text = notification.languages[language].title;
            newsItem.newsText.text = notification.languages[language].body;
            newsItem.newsDate.text = notification.startTime;
        }
        ComTutorialName.setName(mCloseButton.gameObject, "____al____");
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == mCloseButton.gameObject)
        {
            ViewMgr.Close<UIPopupAnnouncements>();
        }
    }
}
