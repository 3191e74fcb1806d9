/*
 * Pairs a slot index with a jewelId, both required integers at tags 1 and 2. It appears as the
 * repeated monsterSlots field of BeanMonster.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanMonsterSlot")]
  public class BeanMonsterSlot : pro::IExtensible {
    public BeanMonsterSlot() {}
    private int _index;
    [pro::ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = pro::DataFormat.TwosComplement)]
    public int index {
      get { return _index; }
      set { _index = value; }
    }
    /// <summary>
    /// This is a plain integer rather than a nested BeanJewel, so only the id travels on the wire.
    /// </summary>
    private int _jewelId;
    [pro::ProtoMember(2, IsRequired = true, Name=@"jewelId", DataFormat = pro::DataFormat.TwosComplement)]
    public int jewelId {
      get { return _jewelId; }
      set { _jewelId = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
