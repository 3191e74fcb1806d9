/*
 * Protobuf-net message with an optional string in field 1 and a required bool in field 2.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"MessageEndPvpBattle")]
  public class MessageEndPvpBattle : pro::IExtensible {
    public MessageEndPvpBattle() {}
    /// <summary>
    /// The string is optional with a default of null, so a null value is left off the wire. A
    /// message that has no field 1 reads back with null here.
    /// </summary>
    private string _opponentId;
    [pro::ProtoMember(1, IsRequired = false, Name=@"opponentId", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string opponentId {
      get { return _opponentId; }
      set { _opponentId = value; }
    }
    private bool _win;
    [pro::ProtoMember(2, IsRequired = true, Name=@"win", DataFormat = pro::DataFormat.Default)]
    public bool win {
      get { return _win; }
      set { _win = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
