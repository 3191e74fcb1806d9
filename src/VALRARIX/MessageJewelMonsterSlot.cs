/*
 * Protobuf-net message of three required ints in fields 1 to 3, each written on every
 * serialization whatever its value.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"MessageJewelMonsterSlot")]
  public class MessageJewelMonsterSlot : pro::IExtensible {
    public MessageJewelMonsterSlot() {}
    /// <summary>
    /// Field numbers tie each value to its place on the wire, not property order or names: jewelId
    /// is field 1, slotId is field 2 and monsterId is field 3.
    /// </summary>
    private int _jewelId;
    [pro::ProtoMember(1, IsRequired = true, Name=@"jewelId", DataFormat = pro::DataFormat.TwosComplement)]
    public int jewelId {
      get { return _jewelId; }
      set { _jewelId = value; }
    }
    private int _slotId;
    [pro::ProtoMember(2, IsRequired = true, Name=@"slotId", DataFormat = pro::DataFormat.TwosComplement)]
    public int slotId {
      get { return _slotId; }
      set { _slotId = value; }
    }
    private int _monsterId;
    [pro::ProtoMember(3, IsRequired = true, Name=@"monsterId", DataFormat = pro::DataFormat.TwosComplement)]
    public int monsterId {
      get { return _monsterId; }
      set { _monsterId = value; }
    }
    /// <summary>
    /// Unknown fields read from the wire are kept here and written back on the next serialization.
    /// </summary>
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
