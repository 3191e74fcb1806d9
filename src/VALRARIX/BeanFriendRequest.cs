/*
 * Protocol buffer message wrapping a BeanFriend with a required request time.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanFriendRequest")]
  public class BeanFriendRequest : pro::IExtensible {
    public BeanFriendRequest() {}
    private BeanFriend _friend;
    /// <summary>
    /// Nested message under tag 1; null when the message lacks it.
    /// </summary>
    [pro::ProtoMember(1, IsRequired = false, Name=@"friend", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BeanFriend friend {
      get { return _friend; }
      set { _friend = value; }
    }
    private ulong _requestTime;
    /// <summary>
    /// Unsigned varint, always written since it is required; its unit is not fixed here.
    /// </summary>
    [pro::ProtoMember(2, IsRequired = true, Name=@"requestTime", DataFormat = pro::DataFormat.TwosComplement)]
    public ulong requestTime {
      get { return _requestTime; }
      set { _requestTime = value; }
    }
    /// <summary>
    /// Unknown fields from the wire are held here.
    /// </summary>
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
