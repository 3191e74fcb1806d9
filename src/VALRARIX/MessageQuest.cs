/*
 * Protobuf-net message with two required ints in fields 1 and 2 and two required bools in fields 3
 * and 4. All four values are written on every serialization.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"MessageQuest")]
  public class MessageQuest : pro::IExtensible {
    public MessageQuest() {}
    private int _questId;
    [pro::ProtoMember(1, IsRequired = true, Name=@"questId", DataFormat = pro::DataFormat.TwosComplement)]
    public int questId {
      get { return _questId; }
      set { _questId = value; }
    }
    /// <summary>
    /// Any int passes here, because the class neither bounds this value nor ties it to the questId.
    /// </summary>
    private int _tier;
    [pro::ProtoMember(2, IsRequired = true, Name=@"tier", DataFormat = pro::DataFormat.TwosComplement)]
    public int tier {
      get { return _tier; }
      set { _tier = value; }
    }
    private bool _achivement;
    [pro::ProtoMember(3, IsRequired = true, Name=@"achivement", DataFormat = pro::DataFormat.Default)]
    public bool achivement {
      get { return _achivement; }
      set { _achivement = value; }
    }
    /// <summary>
    /// This bool is independent of the one above it, so any of the four combinations of the two
    /// flags can be sent.
    /// </summary>
    private bool _claimTierReward;
    [pro::ProtoMember(4, IsRequired = true, Name=@"claimTierReward", DataFormat = pro::DataFormat.Default)]
    public bool claimTierReward {
      get { return _claimTierReward; }
      set { _claimTierReward = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
