/*
 * Protobuf-net message of five optional strings in fields 1, 2, 3, 5 and 6, and one required
 * double in field 4.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"MessageVerifyBilling")]
  public class MessageVerifyBilling : pro::IExtensible {
    public MessageVerifyBilling() {}
    /// <summary>
    /// Each string defaults to null, so only non-null strings are written. A receiver cannot tell a
    /// null field from one the sender never set.
    /// </summary>
    private string _productId;
    [pro::ProtoMember(1, IsRequired = false, Name=@"productId", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string productId {
      get { return _productId; }
      set { _productId = value; }
    }
    private string _billerCode;
    [pro::ProtoMember(2, IsRequired = false, Name=@"billerCode", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string billerCode {
      get { return _billerCode; }
      set { _billerCode = value; }
    }
    private string _transactionId;
    [pro::ProtoMember(3, IsRequired = false, Name=@"transactionId", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string transactionId {
      get { return _transactionId; }
      set { _transactionId = value; }
    }
    /// <summary>
    /// The double is sent as a fixed 64-bit value, eight bytes after the tag. It is written even
    /// when it is 0 because it is required.
    /// </summary>
    private double _localPrice;
    [pro::ProtoMember(4, IsRequired = true, Name=@"localPrice", DataFormat = pro::DataFormat.Default)]
    public double localPrice {
      get { return _localPrice; }
      set { _localPrice = value; }
    }
    /// <summary>
    /// This is kept as a free string, and nothing here ties it to localPrice or checks its format.
    /// </summary>
    private string _localCurrency;
    [pro::ProtoMember(5, IsRequired = false, Name=@"localCurrency", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string localCurrency {
      get { return _localCurrency; }
      set { _localCurrency = value; }
    }
    /// <summary>
    /// No length limit applies to this string. It is written as UTF-8 behind a varint length
    /// prefix, so a long value makes the message larger by the same amount.
    /// </summary>
    private string _receipt;
    [pro::ProtoMember(6, IsRequired = false, Name=@"receipt", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string receipt {
      get { return _receipt; }
      set { _receipt = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
