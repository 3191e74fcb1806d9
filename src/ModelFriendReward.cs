/*
 * Scroll-list row model that wraps one configured friend-count reward and hands it to a
 * ComFbRewardItem cell.
 */
using UnityEngine;

public class ModelFriendReward : ScrollModel<ComFbRewardItem> {
	public ConfigSocialFriendsReward configReward;

	public ModelFriendReward(ConfigSocialFriendsReward configReward){
		this.configReward = configReward;
	}

	public UnityEngine.Object AttachedData{get;set;}

	public float CellSize ()
	{
		return 100;
	}

	public void populateComponent (ComFbRewardItem targetComponent)
	{
		targetComponent.setReward(configReward);
	}
}
