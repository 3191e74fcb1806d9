/*
 * Holds one int result code as required field 1 of a protobuf-net message, keeping unknown fields
 * on the extension object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"ResponseCollectFriendsReward")]
  public class ResponseCollectFriendsReward : pro::IExtensible {
    public ResponseCollectFriendsReward() {}
    private int _resultCode;
    /// <summary>
    /// IsRequired writes the code even when it is 0. As a two's-complement varint, a value from 0
    /// to 127 takes one byte after the tag, and a negative value takes ten.
    /// </summary>
    [pro::ProtoMember(1, IsRequired = true, Name=@"resultCode", DataFormat = pro::DataFormat.TwosComplement)]
    public int resultCode {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
