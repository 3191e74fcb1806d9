/*
 * Protobuf-net message with an optional string in field 1, a required int in field 2 and another
 * optional string in field 3.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"MessageLinkProfile")]
  public class MessageLinkProfile : pro::IExtensible {
    public MessageLinkProfile() {}
    /// <summary>
    /// The string is optional with a null default, so null is left out of the output, and a missing
    /// field 1 reads back as null.
    /// </summary>
    private string _localToken;
    [pro::ProtoMember(1, IsRequired = false, Name=@"localToken", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string localToken {
      get { return _localToken; }
      set { _localToken = value; }
    }
    /// <summary>
    /// This int is required, so it is written even when it is 0. The two strings on either side of
    /// it are left out when they are null.
    /// </summary>
    private int _networkId;
    [pro::ProtoMember(2, IsRequired = true, Name=@"networkId", DataFormat = pro::DataFormat.TwosComplement)]
    public int networkId {
      get { return _networkId; }
      set { _networkId = value; }
    }
    private string _networkToken;
    [pro::ProtoMember(3, IsRequired = false, Name=@"networkToken", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string networkToken {
      get { return _networkToken; }
      set { _networkToken = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
