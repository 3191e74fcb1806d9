/*
 * Protobuf-net message with a required int in field 1 and two repeated lists: strings in field 2
 * and BeanFriendSocialInfo submessages in field 3.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
using stcg = System.Collections.Generic;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"MessageLoadFriendsInfo")]
  public class MessageLoadFriendsInfo : pro::IExtensible {
    public MessageLoadFriendsInfo() {}
    private int _networkId;
    [pro::ProtoMember(1, IsRequired = true, Name=@"networkId", DataFormat = pro::DataFormat.TwosComplement)]
    public int networkId {
      get { return _networkId; }
      set { _networkId = value; }
    }
    /// <summary>
    /// The two lists are independent, and nothing ties an entry in one to an entry in the other.
    /// Either list may be empty, in which case it writes nothing.
    /// </summary>
    private readonly stcg::List<string> _deletedSnUserIds = new stcg::List<string>();
    [pro::ProtoMember(2, Name=@"deletedSnUserIds", DataFormat = pro::DataFormat.Default)]
    public stcg::List<string> deletedSnUserIds {
      get { return _deletedSnUserIds; }
    }
    /// <summary>
    /// Each entry is a length-prefixed submessage. Reading appends to this list, so its order
    /// follows the order on the wire.
    /// </summary>
    private readonly stcg::List<BeanFriendSocialInfo> _newSocialInfos = new stcg::List<BeanFriendSocialInfo>();
    [pro::ProtoMember(3, Name=@"newSocialInfos", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanFriendSocialInfo> newSocialInfos {
      get { return _newSocialInfos; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
