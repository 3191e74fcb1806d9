/*
 * Protobuf-net message with required id, level, win and reviveTimes values in fields 1 to 4,
 * followed by a repeated list of BeanDeadEnemy submessages in field 5.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
using stcg = System.Collections.Generic;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"MessageEndDungeonBattle")]
  public class MessageEndDungeonBattle : pro::IExtensible {
    public MessageEndDungeonBattle() {}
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
    /// The bool travels as a varint of 0 or 1, and it is written even when false because it is
    /// required.
    /// </summary>
    private bool _win;
    [pro::ProtoMember(3, IsRequired = true, Name=@"win", DataFormat = pro::DataFormat.Default)]
    public bool win {
      get { return _win; }
      set { _win = value; }
    }
    private int _reviveTimes;
    [pro::ProtoMember(4, IsRequired = true, Name=@"reviveTimes", DataFormat = pro::DataFormat.TwosComplement)]
    public int reviveTimes {
      get { return _reviveTimes; }
      set { _reviveTimes = value; }
    }
    /// <summary>
    /// Each element is written with its own field-5 tag as a length-prefixed submessage, and an
    /// empty list writes nothing. Reading appends to the list created here, so the list never
    /// becomes null.
    /// </summary>
    private readonly stcg::List<BeanDeadEnemy> _deadEnemy = new stcg::List<BeanDeadEnemy>();
    [pro::ProtoMember(5, Name=@"deadEnemy", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanDeadEnemy> deadEnemy {
      get { return _deadEnemy; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
