/*
 * Bundles a player's social state as seven repeated fields at tags 1 to 7. They are friendships,
 * facebookFriendsInfo entries, in-game friend id strings, received and sent friend requests,
 * recommended friends and claimed reward integers. Each list is created with the object, never
 * reassigned, and written element by element only when non-empty.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
using stcg = System.Collections.Generic;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanSocial")]
  public class BeanSocial : pro::IExtensible {
    public BeanSocial() {}
    private readonly stcg::List<BeanFriend> _friendships = new stcg::List<BeanFriend>();
    [pro::ProtoMember(1, Name=@"friendships", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanFriend> friendships {
      get { return _friendships; }
    }
    private readonly stcg::List<BeanFriendSocialInfo> _facebookFriendsInfo = new stcg::List<BeanFriendSocialInfo>();
    [pro::ProtoMember(2, Name=@"facebookFriendsInfo", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanFriendSocialInfo> facebookFriendsInfo {
      get { return _facebookFriendsInfo; }
    }
    /// <summary>
    /// These ids are stored apart from the inGameId values inside facebookFriendsInfo. Nothing here
    /// keeps the two in step.
    /// </summary>
    private readonly stcg::List<string> _inGameFriendIds = new stcg::List<string>();
    [pro::ProtoMember(3, Name=@"inGameFriendIds", DataFormat = pro::DataFormat.Default)]
    public stcg::List<string> inGameFriendIds {
      get { return _inGameFriendIds; }
    }
    /// <summary>
    /// The receivedRequests and sentRequests lists share the BeanFriendRequest type and differ only
    /// by tag, 4 versus 5. Swapping the tags would swap the two lists in existing data.
    /// </summary>
    private readonly stcg::List<BeanFriendRequest> _receivedRequests = new stcg::List<BeanFriendRequest>();
    [pro::ProtoMember(4, Name=@"receivedRequests", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanFriendRequest> receivedRequests {
      get { return _receivedRequests; }
    }
    private readonly stcg::List<BeanFriendRequest> _sentRequests = new stcg::List<BeanFriendRequest>();
    [pro::ProtoMember(5, Name=@"sentRequests", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanFriendRequest> sentRequests {
      get { return _sentRequests; }
    }
    private readonly stcg::List<BeanFriend> _recommendatedFriends = new stcg::List<BeanFriend>();
    [pro::ProtoMember(6, Name=@"recommendatedFriends", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanFriend> recommendatedFriends {
      get { return _recommendatedFriends; }
    }
    /// <summary>
    /// IsPacked is not set, so the integers are written unpacked, one tag and varint per element.
    /// Duplicates are kept as written.
    /// </summary>
    private readonly stcg::List<int> _claimedFacebookRewards = new stcg::List<int>();
    [pro::ProtoMember(7, Name=@"claimedFacebookRewards", DataFormat = pro::DataFormat.TwosComplement)]
    public stcg::List<int> claimedFacebookRewards {
      get { return _claimedFacebookRewards; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
