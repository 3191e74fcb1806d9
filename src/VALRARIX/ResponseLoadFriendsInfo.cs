/*
 * Holds three lists of a friends update as fields 1 to 3 of a protobuf-net message: friend
 * entries, social-info entries and friend ids as strings. Each list starts empty, is never
 * replaced, and is filled in place when reading. Unknown fields are kept on the extension object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
using stcg = System.Collections.Generic;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"ResponseLoadFriendsInfo")]
  public class ResponseLoadFriendsInfo : pro::IExtensible {
    public ResponseLoadFriendsInfo() {}
    private readonly stcg::List<BeanFriend> _newFriends = new stcg::List<BeanFriend>();
    [pro::ProtoMember(1, Name=@"newFriends", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanFriend> newFriends {
      get { return _newFriends; }
    }
    private readonly stcg::List<BeanFriendSocialInfo> _newSocialInfos = new stcg::List<BeanFriendSocialInfo>();
    [pro::ProtoMember(2, Name=@"newSocialInfos", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanFriendSocialInfo> newSocialInfos {
      get { return _newSocialInfos; }
    }
    /// <summary>
    /// Each id is written as a separate field-3 entry. A reply with no ids leaves this list empty,
    /// not null, so iterating it needs no check.
    /// </summary>
    private readonly stcg::List<string> _deletedFriendIds = new stcg::List<string>();
    [pro::ProtoMember(3, Name=@"deletedFriendIds", DataFormat = pro::DataFormat.Default)]
    public stcg::List<string> deletedFriendIds {
      get { return _deletedFriendIds; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
