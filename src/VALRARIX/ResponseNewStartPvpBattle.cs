/*
 * Holds an optional opponent message as field 1 of a protobuf-net reply. Unknown fields are kept
 * on the extension object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"ResponseNewStartPvpBattle")]
  public class ResponseNewStartPvpBattle : pro::IExtensible {
    public ResponseNewStartPvpBattle() {}
    private BeanOpponent _opponent;
    /// <summary>
    /// Optional with a null default: a null opponent is not written. A reply without field 1 reads
    /// back with opponent still null, so callers must test it.
    /// </summary>
    [pro::ProtoMember(1, IsRequired = false, Name=@"opponent", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BeanOpponent opponent {
      get { return _opponent; }
      set { _opponent = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
