/*
 * Protobuf-net message with a required int step in field 1 and a required bool in field 2.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"MessageSaveTutorial")]
  public class MessageSaveTutorial : pro::IExtensible {
    public MessageSaveTutorial() {}
    /// <summary>
    /// For example, step 1 with isMini set to false serializes to four bytes: a tag and a varint
    /// value for each field.
    /// </summary>
    private int _step;
    [pro::ProtoMember(1, IsRequired = true, Name=@"step", DataFormat = pro::DataFormat.TwosComplement)]
    public int step {
      get { return _step; }
      set { _step = value; }
    }
    private bool _isMini;
    [pro::ProtoMember(2, IsRequired = true, Name=@"isMini", DataFormat = pro::DataFormat.Default)]
    public bool isMini {
      get { return _isMini; }
      set { _isMini = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
