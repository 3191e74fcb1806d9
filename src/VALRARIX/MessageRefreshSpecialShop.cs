/*
 * Protobuf-net message that carries one required bool in field 1. Because the bool is required, it
 * is written even when false, so false still encodes as two bytes (the tag and a 0).
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"MessageRefreshSpecialShop")]
  public class MessageRefreshSpecialShop : pro::IExtensible {
    public MessageRefreshSpecialShop() {}
    private bool _useDiamond;
    [pro::ProtoMember(1, IsRequired = true, Name=@"useDiamond", DataFormat = pro::DataFormat.Default)]
    public bool useDiamond {
      get { return _useDiamond; }
      set { _useDiamond = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
