/*
 * Protocol buffer message with a user's name, avatar string, level and last login time, as nested
 * in BeanFriend.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanFriendSnapshot")]
  public class BeanFriendSnapshot : pro::IExtensible {
    public BeanFriendSnapshot() {}
    private string _userName;
    /// <summary>
    /// Name and avatar are optional strings, null when absent on the wire.
    /// </summary>
    [pro::ProtoMember(1, IsRequired = false, Name=@"userName", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string userName {
      get { return _userName; }
      set { _userName = value; }
    }
    private string _userAvatar;
    [pro::ProtoMember(2, IsRequired = false, Name=@"userAvatar", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string userAvatar {
      get { return _userAvatar; }
      set { _userAvatar = value; }
    }
    private int _userLevel;
    /// <summary>
    /// Required int varint, written even when 0; a negative level would take ten bytes.
    /// </summary>
    [pro::ProtoMember(3, IsRequired = true, Name=@"userLevel", DataFormat = pro::DataFormat.TwosComplement)]
    public int userLevel {
      get { return _userLevel; }
      set { _userLevel = value; }
    }
    private ulong _lastLoginTime;
    /// <summary>
    /// Required unsigned varint; nothing here fixes its unit or epoch.
    /// </summary>
    [pro::ProtoMember(4, IsRequired = true, Name=@"lastLoginTime", DataFormat = pro::DataFormat.TwosComplement)]
    public ulong lastLoginTime {
      get { return _lastLoginTime; }
      set { _lastLoginTime = value; }
    }
    /// <summary>
    /// Stores fields this class has no member for, so reading and rewriting keeps them.
    /// </summary>
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
