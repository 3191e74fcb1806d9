/*
 * Protobuf-net message that holds one integer in field 1. The member is required, so the value is
 * written even when it is 0.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"MessageCollectMailItem")]
  public class MessageCollectMailItem : pro::IExtensible {
    public MessageCollectMailItem() {}
    /// <summary>
    /// The value is encoded as a plain varint, so a negative value takes ten bytes on the wire.
    /// </summary>
    private int _id;
    [pro::ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = pro::DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
