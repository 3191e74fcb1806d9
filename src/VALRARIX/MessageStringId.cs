/*
 * Protobuf-net message that wraps one optional string in field 1.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"MessageStringId")]
  public class MessageStringId : pro::IExtensible {
    public MessageStringId() {}
    /// <summary>
    /// MessageIntId always writes its required int, but this string is left out when null. As a
    /// result, a null id and a missing field decode to the same object state.
    /// </summary>
    private string _id;
    [pro::ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
