/*
 * Holds one unsigned integer result as required field 1 of a protobuf-net reply.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"ResponseInt")]
  public class ResponseInt : pro::IExtensible {
    public ResponseInt() {}
    private uint _intResult;
    /// <summary>
    /// Because the field is uint, TwosComplement is a plain varint with no negative case. For
    /// example, 300 encodes as the two bytes 0xAC 0x02.
    /// </summary>
    [pro::ProtoMember(1, IsRequired = true, Name=@"intResult", DataFormat = pro::DataFormat.TwosComplement)]
    public uint intResult {
      get { return _intResult; }
      set { _intResult = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
