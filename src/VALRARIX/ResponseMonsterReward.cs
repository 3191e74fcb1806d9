/*
 * Holds a list of monster-reward messages as repeated field 1 of a protobuf-net reply, keeping
 * unknown fields on the extension object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
using stcg = System.Collections.Generic;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"ResponseMonsterReward")]
  public class ResponseMonsterReward : pro::IExtensible {
    public ResponseMonsterReward() {}
    /// <summary>
    /// The readonly list is filled in place by the deserializer, so entries keep their wire order.
    /// A reply with no field 1 gives an empty list rather than null.
    /// </summary>
    private readonly stcg::List<BeanMonsterReward> _monsterReward = new stcg::List<BeanMonsterReward>();
    [pro::ProtoMember(1, Name=@"monsterReward", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanMonsterReward> monsterReward {
      get { return _monsterReward; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
