/*
 * Shows a rating prompt that first asks whether the player likes the game, then swaps to either a
 * rate-the-app panel or a feedback panel. The static ShowIfShould checks the stored user settings
 * and tutorial progress before opening the prompt. It also stamps the reminder time, so the next
 * prompt waits at least seven days. Button handlers close the popup and may record the player's
 * choice in Session.userSettings, which Save then persists.
 */
using System;
using UnityEngine;

public class UIPopupRatings : BaseUIPopupRatingsView, IForward, IModalless {
	public void onMaskClick() {

	}

	/// <summary>
	/// Each branch compares the clicked object with one button's GameObject; any other object only
	/// logs an error naming it.
	/// </summary>
	protected override void OnButtonClick( GameObject go ) {
		if ( go == mLikeBtn.gameObject ) {
			ShowRateContainer();
		}
		else if ( go == mDislikeBtn.gameObject ) {
			ShowFeedbackContainer();
		}
		else if ( go == mFeedbackBtn.gameObject ) {
			Close();
			CustomerSupport.Instance.ShowConversation();
		}
		else if ( go == mFeedbackNoBtn.gameObject ) {
			Close();
		}
		else if ( go == mRateNeverBtn.gameObject ) {
			Close();
			// Once neverRate is true, ShouldShowRateReminder returns false from then on, so the
			// prompt is not shown again.
			Session.userSettings.neverRate = true;
			Session.userSettings.Save();
		}
		else if ( go == mRateLaterBtn.gameObject ) {
			Close();
		}
		else if ( go == mRateNowBtn.gameObject ) {
			Close();
			CustomerSupport.Instance.ShowAlertToRateApp();
			// alreadyRated blocks later reminders the same way neverRate does.
			Session.userSettings.alreadyRated = true;
			Session.userSettings.Save();
		}
		else {
			Debug.LogError( "ButtonClick not implemented: " + go.name );
		}
	}

	private void ShowRateContainer() {
		mLikeContainer.gameObject.SetActive( false );
		mRateContainer.gameObject.SetActive( true );

		// Both container switches give all seven buttons the same setName call, whichever panel is
		// shown.
		ComTutorialName.setName( mLikeBtn.gameObject, "____al____", true );
		ComTutorialName.setName( mDislikeBtn.gameObject, "____al____", true );
		ComTutorialName.setName( mFeedbackBtn.gameObject, "____al____", true );
		ComTutorialName.setName( mFeedbackNoBtn.gameObject, "____al____", true );
		ComTutorialName.setName( mRateNeverBtn.gameObject, "____al____", true );
		ComTutorialName.setName( mRateLaterBtn.gameObject, "____al____", true );
		ComTutorialName.setName( mRateNowBtn.gameObject, "____al____", true );
	}

	private void ShowFeedbackContainer() {
		mLikeContainer.gameObject.SetActive( false );
		mFeedbackContainer.gameObject.SetActive( true );

		ComTutorialName.setName( mLikeBtn.gameObject, "____al____", true );
		ComTutorialName.setName( mDislikeBtn.gameObject, "____al____", true );
		ComTutorialName.setName( mFeedbackBtn.gameObject, "____al____", true );
		ComTutorialName.setName( mFeedbackNoBtn.gameObject, "____al____", true );
		ComTutorialName.setName( mRateNeverBtn.gameObject, "____al____", true );
		ComTutorialName.setName( mRateLaterBtn.gameObject, "____al____", true );
		ComTutorialName.setName( mRateNowBtn.gameObject, "____al____", true );
	}

	private void Close() => ViewMgr.Close<UIPopupRatings>();

	private static bool ShouldShowRateReminder() {
		var settings = Session.userSettings;

		// All five conditions must hold: not rated, not opted out, at least 7 days since
		// lastRateReminder, the RECRUIT tutorial step done and no tutorial running. For example, a
		// reminder stamped 6.9 days ago fails and one stamped 7.0 days ago passes.
		if ( !settings.alreadyRated &&
				!settings.neverRate &&
				( DateTime.UtcNow - settings.lastRateReminder ).TotalDays >= 7 &&
				GameUser.inst.modelTutorial.isStepDone( ModelTutorial.Condition.RECRUIT, false ) &&
				!GameUser.modelStaticField.isTutorialRunning ) {
			return true;
		}
		return false;
	}

	public static void ShowIfShould() {
		if ( ShouldShowRateReminder() ) {
			ViewMgr.Open<UIPopupRatings>();
			// The stamp is written when the popup opens, not when a button is pressed, so closing
			// with Later or Not now still waits a full week.
			Session.userSettings.lastRateReminder = DateTime.UtcNow;
			Session.userSettings.Save();
		}
	}
}
