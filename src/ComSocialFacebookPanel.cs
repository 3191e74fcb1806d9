/*
 * Drives the Facebook tab of the social screen. Awake wires two scroll views to the model's
 * Facebook friend and reward lists and hooks up the buttons and sort toggles. Refresh redraws
 * everything from the model and, on the first call while logged in, asks Facebook for the friend
 * list. OnFacebookFriendListReceived compares that list with the ids the model knows and, if they
 * differ, sends the changes to the server; the reply updates the model and triggers another
 * Refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using VALRARIX;

public class ComSocialFacebookPanel : MonoBehaviour {
	public GameObject loginPanel = null;
	public GameObject friendsPanel = null;
	public Button loginButton = null;
	public Button inviteButton = null;
	public Button sendAllButton = null;
	public ComOrderingToggle orderByName = null;
	public ComOrderingToggle orderByLogin = null;
	public Text friendsNumberText = null;
	public ScrollView friendsScrollView = null;
	public ScrollView rewardsScrollView = null;
	/// <summary>
	/// Zero means the friend list has not been requested yet. Once it is set to the server time it
	/// is never reset, so the fetch happens once per component instance.
	/// </summary>
	private long lastFacebookCheckFriendsTime = 0;

	void Awake() {

		// The delegates are built once, with the lists the model returns at Awake time. Refresh
		// only redraws cells and never rebuilds the delegates.
		friendsScrollView.scrollDelegate = new ModelListBackedScrollDelegate<ModelFriend, ComFriendItem>(GameUser.inst.modelSocial.getFacebookFriends(), "ComFriendItem", this);
		rewardsScrollView.scrollDelegate = new ModelListBackedScrollDelegate<ModelFriendReward, ComFbRewardItem>(GameUser.inst.modelSocial.getFacebookFriendsRewards(), "ComFbRewardItem", this);
	
		EventTriggerListener.Get(loginButton.gameObject).onClick = LoginFacebook;
		EventTriggerListener.Get(inviteButton.gameObject).onClick = InviteFriends;
		EventTriggerListener.Get(sendAllButton.gameObject).onClick = SendGiftToAllFriends;

		orderByLogin.ToggledAsAsc += ToggleFriendsOrderByLogin;
		orderByName.ToggledAsAsc += ToggleFriendsOrderByName;
	}

	public void Refresh() {

		// Exactly one of the login and friends panels is shown, and the rewards list and counter
		// are refreshed whether or not the user is logged in.
		loginPanel.gameObject.SetActive(!FacebookMobileNetwork.IsLoggedIn);
		friendsPanel.gameObject.SetActive(FacebookMobileNetwork.IsLoggedIn);
		rewardsScrollView.RefreshCells();
		rewardsScrollView.SetPositionToIndex(0);
		updateFriendsCounter();

		if (FacebookMobileNetwork.IsLoggedIn) {
			friendsScrollView.RefreshCells();
			friendsScrollView.SetPositionToIndex(0);

			if (lastFacebookCheckFriendsTime <= 0) {
				// The time is stored before the request is sent, so a Refresh that arrives before
				// the answer does not send a second request.
				lastFacebookCheckFriendsTime = RpcProxy.inst.getServerTimeMS();
				FacebookMobileNetwork.GetProfileAndFriends(OnFacebookFriendListReceived);
			}
		}
	}

	private void LoginFacebook(GameObject go) {
		ViewMgr.showLoading();
		FacebookMobileNetwork.Login((success) => { 
			ViewMgr.hideLoading();
			if(!success) {
				Debug.Log("Facebook login canceled or failed");
				return;
			}

			Refresh();
		});
	}

	private void OnFacebookFriendListReceived(FacebookUserProfile profile) {
		if (profile == null || profile.friends == null || profile.friends.data == null || profile.friends.data.Count == 0) {
			return;
		}

		// Works out the difference by removal. The copy starts with all known ids and loses each
		// received id, so the leftovers are friends gone from Facebook and any unmatched received
		// user is new. For example, known {a, b} with received {b, c} gives removed {a} and new
		// {c}.
		List<string> newSocialInfoIds = new List<string>(GameUser.inst.modelSocial.getFacebookSocialFriendIds());
		List<BeanFriendSocialInfo> newSocialInfos = new List<BeanFriendSocialInfo>();
		foreach (FacebookUserProfile user in profile.friends.data) {
			bool friendExists = newSocialInfoIds.Remove(user.id);
			if (!friendExists) {
				BeanFriendSocialInfo info = new BeanFriendSocialInfo();
				info.inGameId = string.Empty;
				info.snUserId = user.id;
				info.snUserName = user.name;
				info.snUserPicture = string.Empty;
				newSocialInfos.Add(info);
			}
		}

		if (newSocialInfoIds.Count == 0 && newSocialInfos.Count == 0) {
			return; //no change in Facebook friends
		}

		RpcCommandLoadFriendsInfo request = new RpcCommandLoadFriendsInfo(4, newSocialInfoIds, newSocialInfos, OnFacebookFriendsLoaded);
		request.execute();
	}

	private void OnFacebookFriendsLoaded(RpcSuccessParam data) {
		ResponseLoadFriendsInfo info = data.getBean<ResponseLoadFriendsInfo>();
		// The model is updated and the panel redrawn only when the server reports at least one
		// deletion, new social info or new friend.
		if (info.deletedFriendIds.Count > 0 || info.newSocialInfos.Count > 0 || info.newFriends.Count > 0 ) {
			GameUser.inst.modelSocial.UpdateFacebookFriends(info.deletedFriendIds, info.newSocialInfos, info.newFriends);
			Refresh();
		}
	}

	private void InviteFriends(GameObject go) {
		FacebookMobileNetwork.AppInvite();
	}

	private void SendGiftToAllFriends(GameObject go) {
		GameUser.inst.modelSocial.SendGiftToFriends(GameUser.inst.modelSocial.getFacebookFriends(), FriendItemType.FACEBOOK_FRIEND, (List<BeanReward> rewards) => {
			Refresh();
			ComShopItem.tempRewardAnim(rewards, sendAllButton.gameObject);
		});
	}

	private void ToggleFriendsOrderByLogin(bool isAsc) {
		GameUser.inst.modelSocial.OrderFacebookFriends(isAsc ? ModelFriend.ComparisionLoginAsc: ModelFriend.ComparisionLoginDesc);
		Refresh();
	}

	private void ToggleFriendsOrderByName(bool isAsc) {
		GameUser.inst.modelSocial.OrderFacebookFriends(isAsc ? ModelFriend.ComparisionNameAsc: ModelFriend.ComparisionNameDesc);
		Refresh();
	}

	private void updateFriendsCounter() {
		friendsNumberText.text = string.Format("{0}/{1}", GameUser.inst.modelSocial.getFacebookFriends().Count, ModelSocial.FACEBOOK_FRIENDS_LIMIT);
	}

}
