/*
 * Protobuf-net message that carries two required ints in fields 1 and 2, each written on every
 * serialization even when it is 0.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"MessageIntTwoId")]
  public class MessageIntTwoId : pro::IExtensible {
    public MessageIntTwoId() {}
    /// <summary>
    /// The class neither orders nor compares the two values. A reader matches them by field number,
    /// so swapping the numbers would swap the values at the other end.
    /// </summary>
    private int _id1;
    [pro::ProtoMember(1, IsRequired = true, Name=@"id1", DataFormat = pro::DataFormat.TwosComplement)]
    public int id1 {
      get { return _id1; }
      set { _id1 = value; }
    }
    private int _id2;
    [pro::ProtoMember(2, IsRequired = true, Name=@"id2", DataFormat = pro::DataFormat.TwosComplement)]
    public int id2 {
      get { return _id2; }
      set { _id2 = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
