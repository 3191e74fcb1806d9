/*
 * Protobuf-net message that carries a repeated list of ints in field 1. The list is not marked
 * packed, so each element is written with its own tag, and an empty list writes nothing.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
using stcg = System.Collections.Generic;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"MessageCollectAllMails")]
  public class MessageCollectAllMails : pro::IExtensible {
    public MessageCollectAllMails() {}
    /// <summary>
    /// The field is readonly, so the list itself can never be replaced or become null, and reading
    /// appends each decoded id to it.
    /// </summary>
    private readonly stcg::List<int> _ids = new stcg::List<int>();
    [pro::ProtoMember(1, Name=@"ids", DataFormat = pro::DataFormat.TwosComplement)]
    public stcg::List<int> ids {
      get { return _ids; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
