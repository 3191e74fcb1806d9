/*
 * Protobuf-net message with no declared fields. It serializes to zero bytes unless its extension
 * slot holds unknown fields read earlier, which are written back as they arrived.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"ResponseActionOnFriendRequests")]
  public class ResponseActionOnFriendRequests : pro::IExtensible {
    public ResponseActionOnFriendRequests() {}
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
