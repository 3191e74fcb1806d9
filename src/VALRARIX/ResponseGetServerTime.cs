/*
 * Holds one 64-bit time value as required field 1 of a protobuf-net reply. Unknown fields go to
 * the extension object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"ResponseGetServerTime")]
  public class ResponseGetServerTime : pro::IExtensible {
    public ResponseGetServerTime() {}
    private long _time;
    /// <summary>
    /// IsRequired writes the value even when it is 0. Larger values need more varint bytes; for
    /// example, 1,000,000 needs three.
    /// </summary>
    [pro::ProtoMember(1, IsRequired = true, Name=@"time", DataFormat = pro::DataFormat.TwosComplement)]
    public long time {
      get { return _time; }
      set { _time = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
