using System.Collections.Generic;

/// <summary>
/// One social network's friend-count rewards, as ModelSocial reads them from the social config.
/// </summary>
public class BeanSocialPlatform
{
	public NetworkId platform;
	public List<ConfigSocialFriendsReward> friendRewards = new List<ConfigSocialFriendsReward>();
}
