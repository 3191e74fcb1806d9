/*
 * Holds one int value as required field 1 of a protobuf-net reply, with unknown fields kept on the
 * extension object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"ResponseRankUpJewel")]
  public class ResponseRankUpJewel : pro::IExtensible {
    public ResponseRankUpJewel() {}
    private int _newType;
    /// <summary>
    /// IsRequired writes newType even when it is 0. As a two's-complement varint, a negative value
    /// would take ten bytes.
    /// </summary>
    [pro::ProtoMember(1, IsRequired = true, Name=@"newType", DataFormat = pro::DataFormat.TwosComplement)]
    public int newType {
      get { return _newType; }
      set { _newType = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
