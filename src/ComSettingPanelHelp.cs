/*
 * Wires the five help buttons on the settings panel to one shared click handler. That handler
 * compares the clicked object with each button and opens the announcements popup, the
 * customer-support FAQ or conversation view, or the terms or privacy page in the system browser.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComSettingPanelHelp:ComponentBase
{
	public Button announcementsBtn;
	public Button faqBtn;
	public Button contactBtn;
	public Button termsBtn;
	public Button privacyBtn;

	private void Start () {
		EventTriggerListener.Get (announcementsBtn.gameObject).onClick = onClick;
		EventTriggerListener.Get (faqBtn.gameObject).onClick = onClick;
		EventTriggerListener.Get (contactBtn.gameObject).onClick = onClick;
		EventTriggerListener.Get (termsBtn.gameObject).onClick = onClick;
		EventTriggerListener.Get (privacyBtn.gameObject).onClick = onClick;
	}

	/// <summary>
	/// Receives the clicked GameObject; an object that matches no button does nothing.
	/// </summary>
	private void onClick(GameObject go){
		if(go == announcementsBtn.gameObject){
			ViewMgr.Open<UIPopupAnnouncements>(null, true);
		}else if(go == faqBtn.gameObject){
			CustomerSupport.Instance.ShowFAQs();
		}else if(go == contactBtn.gameObject){
			CustomerSupport.Instance.ShowConversation();
		}else if(go == termsBtn.gameObject){
			Application.OpenURL("http://www.publisher.example/terms.html");
		}else if(go == privacyBtn.gameObject){
			Application.OpenURL("http://www.publisher.example/privacy.html");
		}
	}
}
