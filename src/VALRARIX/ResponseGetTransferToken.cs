/*
 * Holds an optional token string as field 1 of a protobuf-net reply. Fields the contract lacks are
 * kept on the extension object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"ResponseGetTransferToken")]
  public class ResponseGetTransferToken : pro::IExtensible {
    public ResponseGetTransferToken() {}
    private string _transferToken;
    /// <summary>
    /// Strings go on the wire as length-prefixed UTF-8. A null token is skipped when writing, and
    /// reading a reply without field 1 leaves it null.
    /// </summary>
    [pro::ProtoMember(1, IsRequired = false, Name=@"transferToken", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string transferToken {
      get { return _transferToken; }
      set { _transferToken = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
