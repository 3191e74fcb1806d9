/*
 * Drives the in-game friends tab. Awake binds one scroll view to the model's in-game friend list
 * and hooks up the gift button and sort toggles. Each action changes the model and then calls
 * Refresh, which redraws the cells, scrolls to the top and updates the counter.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using VALRARIX;

public class ComSocialInGamePanel : MonoBehaviour {
	public Button sendAllButton = null;
	public ComOrderingToggle orderByName = null;
	public ComOrderingToggle orderByLogin = null;
	public Text friendsNumberText = null;
	public ScrollView scrollView = null;

	void Awake() {

		scrollView.scrollDelegate = new ModelListBackedScrollDelegate<ModelFriend, ComFriendItem>(GameUser.inst.modelSocial.getInGameFriends(), "ComFriendItem", this);

		EventTriggerListener.Get(sendAllButton.gameObject).onClick = SendGiftToAllFriends;

		orderByLogin.ToggledAsAsc += ToggleFriendsOrderByLogin;
		orderByName.ToggledAsAsc += ToggleFriendsOrderByName;
	}
	
	/// <summary>
	/// UINormalSocial also calls this one frame after the tab is shown, and whenever social
	/// requests change while the tab is selected.
	/// </summary>
	public void Refresh() {

		scrollView.RefreshCells();
		scrollView.SetPositionToIndex(0);
		updateInGameFriendsCounter();
	}

	private void SendGiftToAllFriends(GameObject go) {
		GameUser.inst.modelSocial.SendGiftToFriends(GameUser.inst.modelSocial.getInGameFriends(), FriendItemType.INGAME_FRIEND, (List<BeanReward> rewards) => {
			Refresh();
			ComShopItem.tempRewardAnim(rewards, sendAllButton.gameObject);
		});
	}
	
	private void ToggleFriendsOrderByLogin(bool isAsc) {
		GameUser.inst.modelSocial.OrderInGameFriends(isAsc ? ModelFriend.ComparisionLoginAsc: ModelFriend.ComparisionLoginDesc);
		Refresh();
	}

	private void ToggleFriendsOrderByName(bool isAsc) {
		GameUser.inst.modelSocial.OrderInGameFriends(isAsc ? ModelFriend.ComparisionNameAsc: ModelFriend.ComparisionNameDesc);
		Refresh();
	}

	private void updateInGameFriendsCounter() {
		// Shows the count over the limit: 12 friends against a limit of 50 would read "12/50".
		friendsNumberText.text = string.Format("{0}/{1}", GameUser.inst.modelSocial.getInGameFriends().Count, ModelSocial.INGAME_FRIENDS_LIMIT);
	}
}
