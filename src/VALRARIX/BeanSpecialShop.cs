/*
 * Holds a required lastRefreshTime and the repeated list of BeanSpecialShopSlot entries at tags 1
 * and 2.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
using stcg = System.Collections.Generic;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanSpecialShop")]
  public class BeanSpecialShop : pro::IExtensible {
    public BeanSpecialShop() {}
    /// <summary>
    /// The time is written as an unsigned varint even when it is 0. This class only stores the
    /// value and performs no refresh itself.
    /// </summary>
    private ulong _lastRefreshTime;
    [pro::ProtoMember(1, IsRequired = true, Name=@"lastRefreshTime", DataFormat = pro::DataFormat.TwosComplement)]
    public ulong lastRefreshTime {
      get { return _lastRefreshTime; }
      set { _lastRefreshTime = value; }
    }
    /// <summary>
    /// Slots arrive in wire order. Each slot's index field, not its position in this list, numbers
    /// it.
    /// </summary>
    private readonly stcg::List<BeanSpecialShopSlot> _slots = new stcg::List<BeanSpecialShopSlot>();
    [pro::ProtoMember(2, Name=@"slots", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanSpecialShopSlot> slots {
      get { return _slots; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
