/*
 * Protocol buffer message for a priced bundle of items, read and written by protobuf-net through
 * the ProtoMember tags. BeanDynamicServerData carries it as the starter bundle and as each special
 * deal.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
using stcg = System.Collections.Generic;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanBundle")]
  public class BeanBundle : pro::IExtensible {
    public BeanBundle() {}
    private string _bundleId;
    /// <summary>
    /// Tag numbers, not member order, identify fields on the wire, so a tag must not be changed or
    /// reused.
    /// </summary>
    [pro::ProtoMember(1, IsRequired = false, Name=@"bundleId", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string bundleId {
      get { return _bundleId; }
      set { _bundleId = value; }
    }
    private string _productId;
    [pro::ProtoMember(2, IsRequired = false, Name=@"productId", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string productId {
      get { return _productId; }
      set { _productId = value; }
    }
    private float _usdPrice;
    /// <summary>
    /// Required and FixedSize: the float is always written, as four bytes, even when 0.
    /// </summary>
    [pro::ProtoMember(3, IsRequired = true, Name=@"usdPrice", DataFormat = pro::DataFormat.FixedSize)]
    public float usdPrice {
      get { return _usdPrice; }
      set { _usdPrice = value; }
    }
    /// <summary>
    /// Start and end times are kept as strings; nothing in this class parses them.
    /// </summary>
    private string _startTime;
    [pro::ProtoMember(4, IsRequired = false, Name=@"startTime", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string startTime {
      get { return _startTime; }
      set { _startTime = value; }
    }
    private string _endTime;
    [pro::ProtoMember(5, IsRequired = false, Name=@"endTime", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string endTime {
      get { return _endTime; }
      set { _endTime = value; }
    }
    private int _expireDays;
    /// <summary>
    /// Required, so 0 is written too rather than being skipped as a default.
    /// </summary>
    [pro::ProtoMember(6, IsRequired = true, Name=@"expireDays", DataFormat = pro::DataFormat.TwosComplement)]
    public int expireDays {
      get { return _expireDays; }
      set { _expireDays = value; }
    }
    /// <summary>
    /// Read-only and created with the object, so items is never null; protobuf-net adds entries it
    /// reads into this list.
    /// </summary>
    private readonly stcg::List<BeanBundleItem> _items = new stcg::List<BeanBundleItem>();
    [pro::ProtoMember(7, Name=@"items", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanBundleItem> items {
      get { return _items; }
    }
    /// <summary>
    /// Holds fields whose tags this class does not know, so they survive a read and write.
    /// </summary>
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
