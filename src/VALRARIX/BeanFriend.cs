/*
 * Protocol buffer message for a friend: the user id string, an optional BeanFriendSnapshot, and
 * the last gift sent time.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanFriend")]
  public class BeanFriend : pro::IExtensible {
    public BeanFriend() {}
    private string _userId;
    /// <summary>
    /// Optional string; an absent tag 1 leaves it null.
    /// </summary>
    [pro::ProtoMember(1, IsRequired = false, Name=@"userId", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }
    private BeanFriendSnapshot _userSnapshot;
    /// <summary>
    /// A nested message written under tag 2; it is null when absent, so check for null before
    /// reading its fields.
    /// </summary>
    [pro::ProtoMember(2, IsRequired = false, Name=@"userSnapshot", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BeanFriendSnapshot userSnapshot {
      get { return _userSnapshot; }
      set { _userSnapshot = value; }
    }
    private ulong _lastGiftSentTime;
    /// <summary>
    /// Required, so it is written even when 0.
    /// </summary>
    [pro::ProtoMember(3, IsRequired = true, Name=@"lastGiftSentTime", DataFormat = pro::DataFormat.TwosComplement)]
    public ulong lastGiftSentTime {
      get { return _lastGiftSentTime; }
      set { _lastGiftSentTime = value; }
    }
    /// <summary>
    /// Keeps unknown tags for a later write.
    /// </summary>
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
