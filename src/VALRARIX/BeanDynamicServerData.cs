/*
 * Protocol buffer message holding an optional starter bundle and a list of special-deal bundles,
 * both BeanBundle.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
using stcg = System.Collections.Generic;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanDynamicServerData")]
  public class BeanDynamicServerData : pro::IExtensible {
    public BeanDynamicServerData() {}
    private BeanBundle _starterBundle;
    /// <summary>
    /// Optional: left null when the message has no tag 1, so readers must check for null.
    /// </summary>
    [pro::ProtoMember(1, IsRequired = false, Name=@"starterBundle", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BeanBundle starterBundle {
      get { return _starterBundle; }
      set { _starterBundle = value; }
    }
    /// <summary>
    /// Never null; an absent tag 2 leaves it empty, and each repeated entry read is appended.
    /// </summary>
    private readonly stcg::List<BeanBundle> _specialDeals = new stcg::List<BeanBundle>();
    [pro::ProtoMember(2, Name=@"specialDeals", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanBundle> specialDeals {
      get { return _specialDeals; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
