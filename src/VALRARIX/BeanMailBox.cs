/*
 * Holds the mails as a repeated field at tag 1, one entry per element, in list order.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
using stcg = System.Collections.Generic;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanMailBox")]
  public class BeanMailBox : pro::IExtensible {
    public BeanMailBox() {}
    /// <summary>
    /// The list is readonly and getter-only, so protobuf-net fills this existing list on read. An
    /// empty list writes nothing and reads back empty, never null.
    /// </summary>
    private readonly stcg::List<BeanMail> _mails = new stcg::List<BeanMail>();
    [pro::ProtoMember(1, Name=@"mails", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanMail> mails {
      get { return _mails; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
