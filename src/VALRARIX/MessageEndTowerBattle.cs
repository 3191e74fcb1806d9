/*
 * Protobuf-net message of five required fields: integers in fields 1, 2 and 5, and bools in fields
 * 3 and 4. All five are written on every serialization, whatever their value.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"MessageEndTowerBattle")]
  public class MessageEndTowerBattle : pro::IExtensible {
    public MessageEndTowerBattle() {}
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
    private bool _win;
    [pro::ProtoMember(3, IsRequired = true, Name=@"win", DataFormat = pro::DataFormat.Default)]
    public bool win {
      get { return _win; }
      set { _win = value; }
    }
    /// <summary>
    /// The two bools sit between the integers as fields 3 and 4, which makes reviveTimes field 5
    /// here. In MessageEndDungeonBattle and MessageEndExpeditionBattle, reviveTimes is field 4.
    /// </summary>
    private bool _first;
    [pro::ProtoMember(4, IsRequired = true, Name=@"first", DataFormat = pro::DataFormat.Default)]
    public bool first {
      get { return _first; }
      set { _first = value; }
    }
    private int _reviveTimes;
    [pro::ProtoMember(5, IsRequired = true, Name=@"reviveTimes", DataFormat = pro::DataFormat.TwosComplement)]
    public int reviveTimes {
      get { return _reviveTimes; }
      set { _reviveTimes = value; }
    }
    /// <summary>
    /// Keeps unrecognised fields from a sender so that they survive a read-then-write round trip.
    /// </summary>
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
