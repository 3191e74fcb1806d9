/*
 * Protocol buffer message of a required level plus two repeated lists, one of BeanMonsterHp
 * entries and one of BeanOpponent entries.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
using stcg = System.Collections.Generic;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanExpedition")]
  public class BeanExpedition : pro::IExtensible {
    public BeanExpedition() {}
    private int _level;
    [pro::ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = pro::DataFormat.TwosComplement)]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Both lists are read-only fields set at construction, so they are never null; entries read
    /// from the wire are appended in order.
    /// </summary>
    private readonly stcg::List<BeanMonsterHp> _monsterHps = new stcg::List<BeanMonsterHp>();
    [pro::ProtoMember(2, Name=@"monsterHps", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanMonsterHp> monsterHps {
      get { return _monsterHps; }
    }
    private readonly stcg::List<BeanOpponent> _opponent = new stcg::List<BeanOpponent>();
    /// <summary>
    /// Tag 3 holds the repeated opponent entries; the property has only a getter, so callers fill
    /// the list rather than replace it.
    /// </summary>
    [pro::ProtoMember(3, Name=@"opponent", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanOpponent> opponent {
      get { return _opponent; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
