/*
 * Carries one required integer, maxMailId, at tag 1, which is always written, even when it is 0.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"MessageCheckMails")]
  public class MessageCheckMails : pro::IExtensible {
    public MessageCheckMails() {}
    /// <summary>
    /// Uses the same encoding as BeanMail.id, a plain int varint, so values move between the two
    /// without conversion.
    /// </summary>
    private int _maxMailId;
    [pro::ProtoMember(1, IsRequired = true, Name=@"maxMailId", DataFormat = pro::DataFormat.TwosComplement)]
    public int maxMailId {
      get { return _maxMailId; }
      set { _maxMailId = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
