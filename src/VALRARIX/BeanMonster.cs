/*
 * Describes a monster with seven required integers at tags 1 to 7, followed by two repeated nested
 * lists: skills at tag 8 and slots at tag 9. The integers are always written. The lists are
 * written one element per entry, and only when they are non-empty. Skill and slot entries are
 * separate messages that carry only their own integers, so nothing in this class links them to
 * other data.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
using stcg = System.Collections.Generic;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanMonster")]
  public class BeanMonster : pro::IExtensible {
    public BeanMonster() {}
    private int _id;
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
    private int _level;
    [pro::ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = pro::DataFormat.TwosComplement)]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    private int _xp;
    [pro::ProtoMember(4, IsRequired = true, Name=@"xp", DataFormat = pro::DataFormat.TwosComplement)]
    public int xp {
      get { return _xp; }
      set { _xp = value; }
    }
    private int _star;
    [pro::ProtoMember(5, IsRequired = true, Name=@"star", DataFormat = pro::DataFormat.TwosComplement)]
    public int star {
      get { return _star; }
      set { _star = value; }
    }
    private int _evolutionLevel;
    [pro::ProtoMember(6, IsRequired = true, Name=@"evolutionLevel", DataFormat = pro::DataFormat.TwosComplement)]
    public int evolutionLevel {
      get { return _evolutionLevel; }
      set { _evolutionLevel = value; }
    }
    private int _power;
    [pro::ProtoMember(7, IsRequired = true, Name=@"power", DataFormat = pro::DataFormat.TwosComplement)]
    public int power {
      get { return _power; }
      set { _power = value; }
    }
    /// <summary>
    /// The list is created once with the object and never replaced. Merging data into an existing
    /// instance therefore appends decoded skills after any entries already present.
    /// </summary>
    private readonly stcg::List<BeanMonsterSkill> _monsterSkills = new stcg::List<BeanMonsterSkill>();
    [pro::ProtoMember(8, Name=@"monsterSkills", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanMonsterSkill> monsterSkills {
      get { return _monsterSkills; }
    }
    /// <summary>
    /// Entries keep their wire order. The slot's own index field, not its position in this list,
    /// carries its index.
    /// </summary>
    private readonly stcg::List<BeanMonsterSlot> _monsterSlots = new stcg::List<BeanMonsterSlot>();
    [pro::ProtoMember(9, Name=@"monsterSlots", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanMonsterSlot> monsterSlots {
      get { return _monsterSlots; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
