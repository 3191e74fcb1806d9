/*
 * Holds an optional special-shop message as field 1 of a protobuf-net reply. Unknown fields are
 * kept on the extension object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"ResponseRefreshSpecialShop")]
  public class ResponseRefreshSpecialShop : pro::IExtensible {
    public ResponseRefreshSpecialShop() {}
    private BeanSpecialShop _specialShop;
    /// <summary>
    /// Because the default is null, a null shop is omitted when writing. Reading a reply that lacks
    /// field 1 leaves specialShop null, which callers must handle.
    /// </summary>
    [pro::ProtoMember(1, IsRequired = false, Name=@"specialShop", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BeanSpecialShop specialShop {
      get { return _specialShop; }
      set { _specialShop = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
