/*
 * Groups three repeated reward lists: items at tag 1, monster rewards at tag 2 and jewels at tag
 * 3. Each list is written only when it has entries and reads back empty, not null, when its tag is
 * absent. A reward holding only jewels therefore carries no tag 1 or 2.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
using stcg = System.Collections.Generic;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanReward")]
  public class BeanReward : pro::IExtensible {
    public BeanReward() {}
    /// <summary>
    /// Like the other two lists, this one is readonly and getter-only, so callers add to it rather
    /// than assign a new list.
    /// </summary>
    private readonly stcg::List<BeanItem> _rewards = new stcg::List<BeanItem>();
    [pro::ProtoMember(1, Name=@"rewards", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanItem> rewards {
      get { return _rewards; }
    }
    private readonly stcg::List<BeanMonsterReward> _monsterReward = new stcg::List<BeanMonsterReward>();
    [pro::ProtoMember(2, Name=@"monsterReward", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanMonsterReward> monsterReward {
      get { return _monsterReward; }
    }
    private readonly stcg::List<BeanJewel> _jewelRewards = new stcg::List<BeanJewel>();
    [pro::ProtoMember(3, Name=@"jewelRewards", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanJewel> jewelRewards {
      get { return _jewelRewards; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
