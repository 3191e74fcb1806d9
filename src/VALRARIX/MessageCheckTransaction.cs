/*
 * Carries one optional transactionId string at tag 1. A null id produces an empty message body
 * with no fields at all.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"MessageCheckTransaction")]
  public class MessageCheckTransaction : pro::IExtensible {
    public MessageCheckTransaction() {}
    /// <summary>
    /// An empty string, unlike null, is still written as tag 1 with length zero, so the two remain
    /// distinguishable on the wire.
    /// </summary>
    private string _transactionId;
    [pro::ProtoMember(1, IsRequired = false, Name=@"transactionId", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string transactionId {
      get { return _transactionId; }
      set { _transactionId = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
