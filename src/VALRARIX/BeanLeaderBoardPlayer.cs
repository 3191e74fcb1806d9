/*
 * Holds optional uid and playerName strings, required xp and score integers, and an optional
 * avanta string at tags 1 to 5. Strings are omitted while null. The two integers are always
 * written, so a score of zero is still present in the stream.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanLeaderBoardPlayer")]
  public class BeanLeaderBoardPlayer : pro::IExtensible {
    public BeanLeaderBoardPlayer() {}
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
    private int _xp;
    [pro::ProtoMember(3, IsRequired = true, Name=@"xp", DataFormat = pro::DataFormat.TwosComplement)]
    public int xp {
      get { return _xp; }
      set { _xp = value; }
    }
    private int _score;
    [pro::ProtoMember(4, IsRequired = true, Name=@"score", DataFormat = pro::DataFormat.TwosComplement)]
    public int score {
      get { return _score; }
      set { _score = value; }
    }
    /// <summary>
    /// The contract Name repeats the property name avanta exactly, so any schema taken from this
    /// type carries that spelling.
    /// </summary>
    private string _avanta;
    [pro::ProtoMember(5, IsRequired = false, Name=@"avanta", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string avanta {
      get { return _avanta; }
      set { _avanta = value; }
    }
    /// <summary>
    /// Holds fields whose tags this class does not declare, so they are written back out when the
    /// object is serialized again. It stays null until such a field is read.
    /// </summary>
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
