/*
 * Carries four integers that protobuf-net writes under tags 1 to 4. Each is marked required, so it
 * is written even when zero. TwosComplement is a plain varint, so a negative value takes ten bytes
 * on the wire.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanJewel")]
  public class BeanJewel : pro::IExtensible {
    public BeanJewel() {}
    private int _id;
    /// <summary>
    /// The tag number, not the property name, identifies the field on the wire. Renaming the
    /// property keeps old data readable; renumbering the tag does not.
    /// </summary>
    [pro::ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = pro::DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    private int _typeId;
    [pro::ProtoMember(2, IsRequired = true, Name=@"typeId", DataFormat = pro::DataFormat.TwosComplement)]
    public int typeId {
      get { return _typeId; }
      set { _typeId = value; }
    }
    private int _monsterId;
    [pro::ProtoMember(3, IsRequired = true, Name=@"monsterId", DataFormat = pro::DataFormat.TwosComplement)]
    public int monsterId {
      get { return _monsterId; }
      set { _monsterId = value; }
    }
    private int _power;
    [pro::ProtoMember(4, IsRequired = true, Name=@"power", DataFormat = pro::DataFormat.TwosComplement)]
    public int power {
      get { return _power; }
      set { _power = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
