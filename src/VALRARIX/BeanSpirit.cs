/*
 * Pairs a spirit's typeId and level, both required integers at tags 1 and 2. BeanOpponent nests
 * this message as its optional spirit field.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanSpirit")]
  public class BeanSpirit : pro::IExtensible {
    public BeanSpirit() {}
    private int _typeId;
    [pro::ProtoMember(1, IsRequired = true, Name=@"typeId", DataFormat = pro::DataFormat.TwosComplement)]
    public int typeId {
      get { return _typeId; }
      set { _typeId = value; }
    }
    /// <summary>
    /// The level is always written, so a level of 0 still goes out as a one-byte varint.
    /// </summary>
    private int _level;
    [pro::ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = pro::DataFormat.TwosComplement)]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
