/*
 * Holds the rewards of a reply as repeated field 1, serialized by protobuf-net. Unknown fields are
 * kept on the extension object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
using stcg = System.Collections.Generic;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"ResponseCollectMailItem")]
  public class ResponseCollectMailItem : pro::IExtensible {
    public ResponseCollectMailItem() {}
    /// <summary>
    /// Getter-only and readonly, so deserializing fills this instance in place. With no field 1 in
    /// the input, it stays an empty list that callers can iterate without a null check.
    /// </summary>
    private readonly stcg::List<BeanReward> _rewards = new stcg::List<BeanReward>();
    [pro::ProtoMember(1, Name=@"rewards", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanReward> rewards {
      get { return _rewards; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
