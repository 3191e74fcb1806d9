/*
 * Defines a protobuf-net message of four optional strings at tags 1 through 4. Each is a plain
 * property over a private field, with no logic in between. A string is left off the wire while it
 * is null, so a message that lacks a tag reads back with null there rather than an empty string.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanFriendSocialInfo")]
  public class BeanFriendSocialInfo : pro::IExtensible {
    public BeanFriendSocialInfo() {}
    /// <summary>
    /// The null starting value matches the DefaultValue(null) attribute, which is what lets
    /// protobuf-net skip the field. An empty string is still written.
    /// </summary>
    private string _inGameId;
    [pro::ProtoMember(1, IsRequired = false, Name=@"inGameId", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string inGameId {
      get { return _inGameId; }
      set { _inGameId = value; }
    }
    private string _snUserId;
    [pro::ProtoMember(2, IsRequired = false, Name=@"snUserId", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string snUserId {
      get { return _snUserId; }
      set { _snUserId = value; }
    }
    private string _snUserName;
    [pro::ProtoMember(3, IsRequired = false, Name=@"snUserName", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string snUserName {
      get { return _snUserName; }
      set { _snUserName = value; }
    }
    private string _snUserPicture;
    [pro::ProtoMember(4, IsRequired = false, Name=@"snUserPicture", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string snUserPicture {
      get { return _snUserPicture; }
      set { _snUserPicture = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
