/*
 * Holds one int response code as required field 1 of a protobuf-net message. Any unrecognised
 * fields are kept on the extension object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"ResponseCheckTransaction")]
  public class ResponseCheckTransaction : pro::IExtensible {
    public ResponseCheckTransaction() {}
    private int _responseCode;
    /// <summary>
    /// IsRequired writes the code even when it is 0. TwosComplement is a plain varint, so a
    /// negative code such as -1 takes ten bytes on the wire.
    /// </summary>
    [pro::ProtoMember(1, IsRequired = true, Name=@"responseCode", DataFormat = pro::DataFormat.TwosComplement)]
    public int responseCode {
      get { return _responseCode; }
      set { _responseCode = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
