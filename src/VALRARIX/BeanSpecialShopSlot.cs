/*
 * Describes one shop slot with a required index and unlocked and bought flags at tags 1 to 3.
 * Optional nested BeanItem values for cost and reward sit at tags 4 and 5. The flags are always
 * written as 0 or 1. A slot with a null cost or reward omits that tag and reads back with it null.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanSpecialShopSlot")]
  public class BeanSpecialShopSlot : pro::IExtensible {
    public BeanSpecialShopSlot() {}
    private int _index;
    [pro::ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = pro::DataFormat.TwosComplement)]
    public int index {
      get { return _index; }
      set { _index = value; }
    }
    private bool _unlocked;
    [pro::ProtoMember(2, IsRequired = true, Name=@"unlocked", DataFormat = pro::DataFormat.Default)]
    public bool unlocked {
      get { return _unlocked; }
      set { _unlocked = value; }
    }
    /// <summary>
    /// The unlocked and bought flags are independent bools, so any of the four combinations can be
    /// stored, including bought without unlocked.
    /// </summary>
    private bool _bought;
    [pro::ProtoMember(3, IsRequired = true, Name=@"bought", DataFormat = pro::DataFormat.Default)]
    public bool bought {
      get { return _bought; }
      set { _bought = value; }
    }
    private BeanItem _cost;
    [pro::ProtoMember(4, IsRequired = false, Name=@"cost", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BeanItem cost {
      get { return _cost; }
      set { _cost = value; }
    }
    private BeanItem _reward;
    [pro::ProtoMember(5, IsRequired = false, Name=@"reward", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BeanItem reward {
      get { return _reward; }
      set { _reward = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
