/*
 * Holds a reply's list of mail entries as repeated field 1, which protobuf-net reads and writes
 * under the contract name ResponseCheckMails. Fields that the contract does not declare are kept
 * on the extension object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
using stcg = System.Collections.Generic;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"ResponseCheckMails")]
  public class ResponseCheckMails : pro::IExtensible {
    public ResponseCheckMails() {}
    /// <summary>
    /// The list is readonly and has only a getter, so protobuf-net adds into this same list when
    /// reading. A reply with no mails therefore leaves it empty, not null.
    /// </summary>
    private readonly stcg::List<BeanMail> _newMails = new stcg::List<BeanMail>();
    [pro::ProtoMember(1, Name=@"newMails", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanMail> newMails {
      get { return _newMails; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
