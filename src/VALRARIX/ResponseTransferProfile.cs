/*
 * Holds two optional strings, a uid as field 1 and a local token as field 2, in a protobuf-net
 * reply. Unknown fields are kept on the extension object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"ResponseTransferProfile")]
  public class ResponseTransferProfile : pro::IExtensible {
    public ResponseTransferProfile() {}
    private string _uid;
    [pro::ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string uid {
      get { return _uid; }
      set { _uid = value; }
    }
    private string _localToken;
    /// <summary>
    /// Each string is optional with a null default, so either one may be absent. A null value is
    /// not written, and a reply missing one of them reads back with that property null.
    /// </summary>
    [pro::ProtoMember(2, IsRequired = false, Name=@"localToken", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string localToken {
      get { return _localToken; }
      set { _localToken = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
