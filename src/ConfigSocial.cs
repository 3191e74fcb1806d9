/*
 * Builds social settings from one PropertyModelSocial: gift rewards for sender and recipient,
 * request and friend limits, and per-platform friend reward tables. Each platform config is stored
 * by its platform string. It is also exposed as a BeanSocialPlatform whose network id is facebook
 * for "FB" and unknown otherwise. getSocialPlatform only resolves facebook and throws
 * KeyNotFoundException for any other network.
 */
using System.Collections.Generic;
using PB;

public class ConfigSocial {
    public List<ConfigSendGiftReward> giftSenderRewards = new List<ConfigSendGiftReward>();
    public List<ConfigSendGiftReward> giftReceipientRewards = new List<ConfigSendGiftReward>();
    private PropertyModelSocial _property;
    private Dictionary<string, ConfigSocialPlatform> _configSocialPlatformMap =
        new Dictionary<string, ConfigSocialPlatform>();
    public List<BeanSocialPlatform> socialPlatformList = new List<BeanSocialPlatform>();

    public ConfigSocial(PropertyModelSocial property) {
        this._property = property;
        
        foreach (PropertyItemBean itemBean in _property.propertySenderRewardList) {
            ConfigSendGiftReward item = new ConfigSendGiftReward(itemBean.id, itemBean.count);
            giftSenderRewards.Add(item);
        }

        foreach (var itemBean in _property.propertyRecipientRewardList) {
            ConfigSendGiftReward item = new ConfigSendGiftReward(itemBean.id, itemBean.count);
            giftReceipientRewards.Add(item);
        }

        for (int i = 0; i < _property.propertyModelSocialPlatformList.Count; i++) {
            ConfigSocialPlatform platform = new ConfigSocialPlatform(_property.propertyModelSocialPlatformList[i]);
            // Dictionary.Add throws on a duplicate key, so each platform string may appear only
            // once in the config.
            _configSocialPlatformMap.Add(platform.platform, platform);
            socialPlatformList.Add(new BeanSocialPlatform { platform = platform.platform == "FB" ? NetworkId.facebook : NetworkId.unknown, friendRewards = platform.friendRewards });
        }
    }

    public int inGameFriendsLimit { get { return _property.inGameFriendLimit; } }
    public int receivedRequestsLimit { get { return _property.receivedRequestLimit; } }
    public int sentRequestsLimit { get { return _property.sendRequestLimit; } }
    public int sendGiftIntervalHours {
        get { return _property.sendGiftIntervalHours; }
    }

    public ConfigSocialPlatform getSocialPlatform(NetworkId networkId) {
        // The indexer also throws KeyNotFoundException if the config had no "FB" entry.
        if (networkId == NetworkId.facebook) return _configSocialPlatformMap["FB"];
        throw new System.Collections.Generic.KeyNotFoundException("Not implemented for network: " + networkId);
    }
}

public class ConfigSocialPlatform {
    public int rewardingFriendsNumberMax;
    public List<ConfigSocialFriendsReward> friendRewards = new List<ConfigSocialFriendsReward>();
    private PropertyModelSocialPlatform _property;

    public ConfigSocialPlatform(PropertyModelSocialPlatform property) {
        this._property = property;
        
        // Each reward entry uses the item's rate field as the number of friends needed, and
        // rewardingFriendsNumberMax keeps the largest. For example, requirements of 1, 5 and 3
        // give 5; an empty list leaves it at 0.
        foreach (PropertyItemRateBean item in property.propertyRewardList) {
            ConfigSocialFriendsReward reward = new ConfigSocialFriendsReward(item.rate, item.id, item.count);
            friendRewards.Add(reward);
            rewardingFriendsNumberMax = System.Math.Max(rewardingFriendsNumberMax, reward.friendsRequirement);
        }
    }

    public string platform { get { return _property.platform; } }
}


/// <summary>
/// Pairs a friend-count threshold with the item type and count it rewards.
/// </summary>
public class ConfigSocialFriendsReward {
    public int friendsRequirement;
    public int rewardItemType;
    public int rewardItemCount;

    public ConfigSocialFriendsReward(int friendsRequirement, int rewardItemType, int rewardItemCount) {
        this.friendsRequirement = friendsRequirement;
        this.rewardItemType = rewardItemType;
        this.rewardItemCount = rewardItemCount;
    }
}

/// <summary>
/// A plain pair of item id and count for sender or recipient gift rewards.
/// </summary>
public class ConfigSendGiftReward {
    public int rewardItemId;
    public int rewardItemCount;

    public ConfigSendGiftReward(int rewardItemId, int rewardItemCount) {
        this.rewardItemId = rewardItemId;
        this.rewardItemCount = rewardItemCount;
    }
}
