/*
 * Shows one Facebook friends-count reward tier and lets the player claim it. setReward must run
 * first: it stores the config that onClick reads and shows either the collect button or the
 * collected mark, based on the social model. It enables the button only when the Facebook friend
 * count meets the requirement. A click sends the claim request; on a zero result code the success
 * callback shows the collected mark, records the claim and grants the reward.
 */
using UnityEngine;
using UnityEngine.UI;
using PB;
using VALRARIX;

public class ComFbRewardItem : ComponentBase {
	public Image rewardItemImg;
	public Text rewardItemAmountText;
	public Text rewardConditionText;
	public Button collectBtn;
	public Text rewardCollectd;

	private ConfigSocialFriendsReward configReward;

	void Start() {
		EventTriggerListener.Get(collectBtn.gameObject).onClick = onClick;

	}

	public void setReward(ConfigSocialFriendsReward configReward) {
		this.configReward = configReward;

		IconMgr.setIconInImage(rewardItemImg, configReward.rewardItemType);
		rewardItemAmountText.text = configReward.rewardItemCount.ToString();
		rewardConditionText.LocalizeWith(configReward.friendsRequirement);

		bool collected = GameUser.inst.modelSocial.isFacebookRewardClaimed(configReward.friendsRequirement);
		collectBtn.gameObject.SetActive(!collected);
		rewardCollectd.gameObject.SetActive(collected);

		ViewMgr.setButtonEnabled(collectBtn, GameUser.inst.modelSocial.getFacebookFriends().Count >= configReward.friendsRequirement);
	}

	void onClick(GameObject go) {
		RpcCommandCollectFriendsReward rpcCmd = new RpcCommandCollectFriendsReward(
			4,
			configReward.friendsRequirement,
			onCollectRewardSuccess
			);
		rpcCmd.execute();
		ViewMgr.showLoading();
	}

	void onCollectRewardSuccess(RpcSuccessParam data) {
		ViewMgr.hideLoading();
		ResponseCollectFriendsReward beanData = data.getBean<ResponseCollectFriendsReward>();
		// Any other result code only hides the loading view and leaves the button as it was.
		if (beanData.resultCode == 0) {
			collectBtn.gameObject.SetActive(false);
			rewardCollectd.gameObject.SetActive(true);
			GameUser.inst.modelSocial.ClaimFacebookFriendsReward(configReward.friendsRequirement);

			GameUser.inst.property.addReward(configReward.rewardItemType, configReward.rewardItemCount, ItemPurpose.SOCIAL);
		}

	}
}
