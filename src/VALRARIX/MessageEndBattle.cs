/*
 * Protobuf-net message made of eight required integers in fields 1 to 8. Because each one is
 * marked required, each is written on every serialization, even when it holds 0.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  /// <summary>
  /// The member numbers set the wire format, because the binary form carries only numbers and not
  /// names. A property can be renamed freely, but changing a number breaks compatibility with data
  /// or peers that still use the old number.
  /// </summary>
  [global::System.Serializable, pro::ProtoContract(Name=@"MessageEndBattle")]
  public class MessageEndBattle : pro::IExtensible {
    public MessageEndBattle() {}
    /// <summary>
    /// TwosComplement writes the raw varint: the value 5 takes one byte after the tag, while -1
    /// takes ten bytes because it is sign-extended to 64 bits.
    /// </summary>
    private int _mapId;
    [pro::ProtoMember(1, IsRequired = true, Name=@"mapId", DataFormat = pro::DataFormat.TwosComplement)]
    public int mapId {
      get { return _mapId; }
      set { _mapId = value; }
    }
    private int _missionId;
    [pro::ProtoMember(2, IsRequired = true, Name=@"missionId", DataFormat = pro::DataFormat.TwosComplement)]
    public int missionId {
      get { return _missionId; }
      set { _missionId = value; }
    }
    private int _star;
    [pro::ProtoMember(3, IsRequired = true, Name=@"star", DataFormat = pro::DataFormat.TwosComplement)]
    public int star {
      get { return _star; }
      set { _star = value; }
    }
    private int _difficulty;
    [pro::ProtoMember(4, IsRequired = true, Name=@"difficulty", DataFormat = pro::DataFormat.TwosComplement)]
    public int difficulty {
      get { return _difficulty; }
      set { _difficulty = value; }
    }
    private int _payCount;
    [pro::ProtoMember(5, IsRequired = true, Name=@"payCount", DataFormat = pro::DataFormat.TwosComplement)]
    public int payCount {
      get { return _payCount; }
      set { _payCount = value; }
    }
    private int _reviveTimes;
    [pro::ProtoMember(6, IsRequired = true, Name=@"reviveTimes", DataFormat = pro::DataFormat.TwosComplement)]
    public int reviveTimes {
      get { return _reviveTimes; }
      set { _reviveTimes = value; }
    }
    private int _monsterKilled;
    [pro::ProtoMember(7, IsRequired = true, Name=@"monsterKilled", DataFormat = pro::DataFormat.TwosComplement)]
    public int monsterKilled {
      get { return _monsterKilled; }
      set { _monsterKilled = value; }
    }
    private int _bossKilled;
    [pro::ProtoMember(8, IsRequired = true, Name=@"bossKilled", DataFormat = pro::DataFormat.TwosComplement)]
    public int bossKilled {
      get { return _bossKilled; }
      set { _bossKilled = value; }
    }
    /// <summary>
    /// Holds fields read from the wire that match none of the numbered members, so they are written
    /// back out instead of being dropped. The method below creates this slot when it is asked with
    /// createIfMissing set to true.
    /// </summary>
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
