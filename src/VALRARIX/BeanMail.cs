/*
 * Describes one mail with required id, typeId and sentTime fields. It also has an optional
 * senderId, message text and two nested messages, a sender snapshot and an item. Strings and
 * nested objects are written only when non-null. A mail with no item carries no tag 7 and reads
 * back with item null.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanMail")]
  public class BeanMail : pro::IExtensible {
    public BeanMail() {}
    private int _id;
    [pro::ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = pro::DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    private int _typeId;
    [pro::ProtoMember(2, IsRequired = true, Name=@"typeId", DataFormat = pro::DataFormat.TwosComplement)]
    public int typeId {
      get { return _typeId; }
      set { _typeId = value; }
    }
    private string _senderId;
    [pro::ProtoMember(3, IsRequired = false, Name=@"senderId", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string senderId {
      get { return _senderId; }
      set { _senderId = value; }
    }
    /// <summary>
    /// A nested message is written length-prefixed inside this one. protobuf-net creates the
    /// BeanFriendSnapshot instance on read only when tag 4 is present.
    /// </summary>
    private BeanFriendSnapshot _senderSnapshot;
    [pro::ProtoMember(4, IsRequired = false, Name=@"senderSnapshot", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BeanFriendSnapshot senderSnapshot {
      get { return _senderSnapshot; }
      set { _senderSnapshot = value; }
    }
    /// <summary>
    /// A ulong with TwosComplement is written as an unsigned varint. Because it is required, a zero
    /// time is still written.
    /// </summary>
    private ulong _sentTime;
    [pro::ProtoMember(5, IsRequired = true, Name=@"sentTime", DataFormat = pro::DataFormat.TwosComplement)]
    public ulong sentTime {
      get { return _sentTime; }
      set { _sentTime = value; }
    }
    private string _message;
    [pro::ProtoMember(6, IsRequired = false, Name=@"message", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string message {
      get { return _message; }
      set { _message = value; }
    }
    /// <summary>
    /// The item uses the same BeanItem type as the shop slot's cost and reward and as the entries
    /// of BeanReward.rewards.
    /// </summary>
    private BeanItem _item;
    [pro::ProtoMember(7, IsRequired = false, Name=@"item", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BeanItem item {
      get { return _item; }
      set { _item = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
