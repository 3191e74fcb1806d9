/*
 * Describes an opponent with optional uid and playerName strings, required level, score and
 * leaderId integers, an optional nested BeanSpirit and a repeated team of BeanMonster, at tags 1
 * to 7. The strings and the spirit are left out while null, and the three integers are always
 * written. The team list writes one full BeanMonster message per member, each with its own skill
 * and slot lists nested inside.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
using stcg = System.Collections.Generic;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanOpponent")]
  public class BeanOpponent : pro::IExtensible {
    public BeanOpponent() {}
    private string _uid;
    [pro::ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string uid {
      get { return _uid; }
      set { _uid = value; }
    }
    private string _playerName;
    [pro::ProtoMember(2, IsRequired = false, Name=@"playerName", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string playerName {
      get { return _playerName; }
      set { _playerName = value; }
    }
    private int _level;
    [pro::ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = pro::DataFormat.TwosComplement)]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    private int _score;
    [pro::ProtoMember(4, IsRequired = true, Name=@"score", DataFormat = pro::DataFormat.TwosComplement)]
    public int score {
      get { return _score; }
      set { _score = value; }
    }
    /// <summary>
    /// The leaderId is an integer alone. Nothing in this class checks that it matches the id of any
    /// monster in team.
    /// </summary>
    private int _leaderId;
    [pro::ProtoMember(5, IsRequired = true, Name=@"leaderId", DataFormat = pro::DataFormat.TwosComplement)]
    public int leaderId {
      get { return _leaderId; }
      set { _leaderId = value; }
    }
    private BeanSpirit _spirit;
    [pro::ProtoMember(6, IsRequired = false, Name=@"spirit", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BeanSpirit spirit {
      get { return _spirit; }
      set { _spirit = value; }
    }
    /// <summary>
    /// Filled in wire order on read and never replaced. An opponent with no team members writes no
    /// tag 7 and reads back with an empty list.
    /// </summary>
    private readonly stcg::List<BeanMonster> _team = new stcg::List<BeanMonster>();
    [pro::ProtoMember(7, Name=@"team", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanMonster> team {
      get { return _team; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
