/*
 * Protobuf-net message with one optional string in field 1. Its default is null, so an unset value
 * writes no bytes and reads back as null.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"MessageGetCurrentUser")]
  public class MessageGetCurrentUser : pro::IExtensible {
    public MessageGetCurrentUser() {}
    private string _uid;
    [pro::ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string uid {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// Stays null until GetExtensionObject is called with createIfMissing set to true.
    /// </summary>
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
