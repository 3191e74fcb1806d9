/*
 * Protobuf-net message whose only declared content is a repeated list of BeanItem submessages in
 * field 1. With the list empty and no extension data, the serialized message is zero bytes long.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
using stcg = System.Collections.Generic;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"MessageItemBean")]
  public class MessageItemBean : pro::IExtensible {
    public MessageItemBean() {}
    /// <summary>
    /// The list is getter-only, so fill it with Add, and reading appends each decoded item to it.
    /// </summary>
    private readonly stcg::List<BeanItem> _items = new stcg::List<BeanItem>();
    [pro::ProtoMember(1, Name=@"items", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanItem> items {
      get { return _items; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
