/*
 * Protobuf-net message of a required int in field 1 and a required bool in field 2.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"MessagePurchaseItem")]
  public class MessagePurchaseItem : pro::IExtensible {
    public MessagePurchaseItem() {}
    /// <summary>
    /// Negative values are not rejected, and as plain varints they take ten bytes each.
    /// </summary>
    private int _itemId;
    [pro::ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = pro::DataFormat.TwosComplement)]
    public int itemId {
      get { return _itemId; }
      set { _itemId = value; }
    }
    /// <summary>
    /// The bool is sent as a varint of 0 or 1 and is written even when false, because the member is
    /// required.
    /// </summary>
    private bool _buyTen;
    [pro::ProtoMember(2, IsRequired = true, Name=@"buyTen", DataFormat = pro::DataFormat.Default)]
    public bool buyTen {
      get { return _buyTen; }
      set { _buyTen = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
