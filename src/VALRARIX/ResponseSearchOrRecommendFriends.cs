/*
 * Holds a list of friend messages as repeated field 1 of a protobuf-net reply, keeping unknown
 * fields on the extension object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
using stcg = System.Collections.Generic;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"ResponseSearchOrRecommendFriends")]
  public class ResponseSearchOrRecommendFriends : pro::IExtensible {
    public ResponseSearchOrRecommendFriends() {}
    /// <summary>
    /// Readonly and getter-only, so protobuf-net appends into this instance when reading. An answer
    /// with no friends leaves it empty, not null.
    /// </summary>
    private readonly stcg::List<BeanFriend> _friends = new stcg::List<BeanFriend>();
    [pro::ProtoMember(1, Name=@"friends", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanFriend> friends {
      get { return _friends; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
