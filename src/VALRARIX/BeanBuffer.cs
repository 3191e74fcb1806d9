/*
 * Protocol buffer message with no fields of its own; anything read from the wire is kept in the
 * extension object so it can be written back.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanBuffer")]
  public class BeanBuffer : pro::IExtensible {
    public BeanBuffer() {}
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
