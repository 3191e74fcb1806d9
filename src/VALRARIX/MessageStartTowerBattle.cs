/*
 * Protobuf-net message of two required ints in fields 1 and 2 and a required bool in field 3.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"MessageStartTowerBattle")]
  public class MessageStartTowerBattle : pro::IExtensible {
    public MessageStartTowerBattle() {}
    /// <summary>
    /// The values are not validated, and a negative one costs ten bytes as a plain varint.
    /// </summary>
    private int _id;
    [pro::ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = pro::DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    private int _level;
    [pro::ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = pro::DataFormat.TwosComplement)]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// The bool is written as a varint of 0 or 1, even when false. A reader whose contract lacks
    /// field 3 would keep it as an unknown field in its extension slot.
    /// </summary>
    private bool _repeat;
    [pro::ProtoMember(3, IsRequired = true, Name=@"repeat", DataFormat = pro::DataFormat.Default)]
    public bool repeat {
      get { return _repeat; }
      set { _repeat = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
