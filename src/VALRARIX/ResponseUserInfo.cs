/*
 * Holds an optional user-info message as field 1 of a protobuf-net reply, keeping unknown fields
 * on the extension object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"ResponseUserInfo")]
  public class ResponseUserInfo : pro::IExtensible {
    public ResponseUserInfo() {}
    private BeanUserInfo _user;
    /// <summary>
    /// Omitted when null. The type here is BeanUserInfo, not BeanUser as in ResponseGetCurrentUser,
    /// and a reply without field 1 leaves this null.
    /// </summary>
    [pro::ProtoMember(1, IsRequired = false, Name=@"user", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BeanUserInfo user {
      get { return _user; }
      set { _user = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
