/*
 * Declares a protobuf-net reply with no fields of its own. Any fields a sender includes land only
 * on the extension object; asking it with createIfMissing false gives null until one arrives.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"ResponseLinkProfile")]
  public class ResponseLinkProfile : pro::IExtensible {
    public ResponseLinkProfile() {}
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
