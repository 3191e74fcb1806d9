/*
 * Defines one complete game configuration set as a protobuf-net message: an update stamp string
 * under tag 1, a single PropertyGlobal object under tag 8, and 48 repeated fields under the other
 * tags from 2 to 50, each a List of its own Property* message type. When deserializing,
 * protobuf-net creates the object through the public parameterless constructor. It fills each list
 * by calling its getter and adding the decoded elements, so the lists need no setters. Tags read
 * from data that this class does not declare are kept in the extension object, so they are written
 * out again when the object is serialized.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	/// <summary>
	/// The contract name is used when protobuf-net builds a schema. The wire format itself carries
	/// only tag numbers, so renaming the C# class does not change the encoded bytes.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"GamePropertyData")]
  public class GamePropertyData : IExtensible
  {
		/// <summary>
		/// protobuf-net calls this to create the instance before reading fields. By then every list
		/// is already an empty, non-null instance, while updateDate and propertyGlobal are still
		/// null.
		/// </summary>
		public GamePropertyData() {}
		
		private string _updateDate;
		/// <summary>
		/// Tag 1 is marked required, so protobuf-net writes it even when it holds a default such as
		/// an empty string, and any schema generated from this class declares it required.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"updateDate", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string updateDate
		{
			get { return _updateDate; }
			set { _updateDate = value; }
		}
		/// <summary>
		/// Readonly and created here, so the list is never null: a message with no tag 2 entries
		/// reads back as an empty list, and callers can iterate without a null check.
		/// </summary>
		private readonly List<PropertyPlayerXP> _propertyPlayerXPList = new List<PropertyPlayerXP>();
		/// <summary>
		/// Each element is written under tag 2 as its own length-delimited submessage. The element
		/// count is stored nowhere and is known only after every entry has been read.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"propertyPlayerXPList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyPlayerXP> propertyPlayerXPList
		{
			// Getter only, so callers fill or clear the list in place. Reading more data into the
			// same instance appends to this list instead of replacing it, so clear it first when
			// reusing an object.
			get { return _propertyPlayerXPList; }
		}
		  
		/// <summary>
		/// Tags are the field identities on the wire. Changing a number here, or reusing one that
		/// has been dropped, breaks reading data written with the old number; renaming the property
		/// or its backing field does not.
		/// </summary>
		private readonly List<PropertyMonsters> _propertyMonstersList = new List<PropertyMonsters>();
		[global::ProtoBuf.ProtoMember(3, Name=@"propertyMonstersList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyMonsters> propertyMonstersList
		{
			get { return _propertyMonstersList; }
		}
		  
		private readonly List<PropertyMonsterAttribute> _propertyMonsterAttributeList = new List<PropertyMonsterAttribute>();
		[global::ProtoBuf.ProtoMember(4, Name=@"propertyMonsterAttributeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyMonsterAttribute> propertyMonsterAttributeList
		{
			get { return _propertyMonsterAttributeList; }
		}
		  
		/// <summary>
		/// DataFormat.Default on a message-typed member means nested length-prefixed messages. The
		/// setting only changes the encoding of numeric members such as the ints in
		/// PropertyModelSocial.
		/// </summary>
		private readonly List<PropertyJewel> _propertyJewelList = new List<PropertyJewel>();
		[global::ProtoBuf.ProtoMember(5, Name=@"propertyJewelList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyJewel> propertyJewelList
		{
			get { return _propertyJewelList; }
		}
		  
		private readonly List<PropertySpecials> _propertySpecialsList = new List<PropertySpecials>();
		[global::ProtoBuf.ProtoMember(6, Name=@"propertySpecialsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertySpecials> propertySpecialsList
		{
			get { return _propertySpecialsList; }
		}
		  
		/// <summary>
		/// Elements keep the order in which they appear in the stream, so an index into this list
		/// matches the entry's position in the encoded data.
		/// </summary>
		private readonly List<PropertyMission> _propertyMissionList = new List<PropertyMission>();
		[global::ProtoBuf.ProtoMember(7, Name=@"propertyMissionList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyMission> propertyMissionList
		{
			get { return _propertyMissionList; }
		}
		  
		/// <summary>
		/// A single nested message, not a list. It stays null unless the data supplies tag 8 or
		/// code assigns it, so readers should check it before dereferencing.
		/// </summary>
		private PropertyGlobal _propertyGlobal;
		/// <summary>
		/// Required like tag 1. It sits between list tags 7 and 9; the tag value, not this member's
		/// position in the class, decides where the field goes in the encoding.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"propertyGlobal", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public PropertyGlobal propertyGlobal
		{
			get { return _propertyGlobal; }
			set { _propertyGlobal = value; }
		}
		private readonly List<PropertyAttributeRate> _propertyAttributeRateList = new List<PropertyAttributeRate>();
		[global::ProtoBuf.ProtoMember(9, Name=@"propertyAttributeRateList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyAttributeRate> propertyAttributeRateList
		{
			get { return _propertyAttributeRateList; }
		}
		  
		private readonly List<PropertyMap> _propertyMapList = new List<PropertyMap>();
		[global::ProtoBuf.ProtoMember(10, Name=@"propertyMapList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyMap> propertyMapList
		{
			get { return _propertyMapList; }
		}
		  
		private readonly List<PropertyEssence> _propertyEssenceList = new List<PropertyEssence>();
		[global::ProtoBuf.ProtoMember(11, Name=@"propertyEssenceList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyEssence> propertyEssenceList
		{
			get { return _propertyEssenceList; }
		}
		  
		private readonly List<PropertyEssenceType> _propertyEssenceTypeList = new List<PropertyEssenceType>();
		[global::ProtoBuf.ProtoMember(12, Name=@"propertyEssenceTypeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyEssenceType> propertyEssenceTypeList
		{
			get { return _propertyEssenceTypeList; }
		}
		  
		private readonly List<PropertyMonsterEatXP> _propertyMonsterEatXPList = new List<PropertyMonsterEatXP>();
		[global::ProtoBuf.ProtoMember(13, Name=@"propertyMonsterEatXPList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyMonsterEatXP> propertyMonsterEatXPList
		{
			get { return _propertyMonsterEatXPList; }
		}
		  
		private readonly List<PropertyJewelEatXP> _propertyJewelEatXPList = new List<PropertyJewelEatXP>();
		[global::ProtoBuf.ProtoMember(14, Name=@"propertyJewelEatXPList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyJewelEatXP> propertyJewelEatXPList
		{
			get { return _propertyJewelEatXPList; }
		}
		  
		private readonly List<PropertyTierStar> _propertyTierStarList = new List<PropertyTierStar>();
		[global::ProtoBuf.ProtoMember(15, Name=@"propertyTierStarList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyTierStar> propertyTierStarList
		{
			get { return _propertyTierStarList; }
		}
		  
		/// <summary>
		/// Each element type must itself be a protobuf-net contract, as PropertyDailyBonus below
		/// is. A list type that protobuf-net cannot serialize makes serialization of the whole
		/// object fail at runtime.
		/// </summary>
		private readonly List<PropertyMonsterEXP> _propertyMonsterEXPList = new List<PropertyMonsterEXP>();
		[global::ProtoBuf.ProtoMember(16, Name=@"propertyMonsterEXPList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyMonsterEXP> propertyMonsterEXPList
		{
			get { return _propertyMonsterEXPList; }
		}
		  
		private readonly List<PropertyElementModifier> _propertyElementModifierList = new List<PropertyElementModifier>();
		[global::ProtoBuf.ProtoMember(17, Name=@"propertyElementModifierList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyElementModifier> propertyElementModifierList
		{
			get { return _propertyElementModifierList; }
		}
		  
		private readonly List<PropertySkillUpgrade> _propertySkillUpgradeList = new List<PropertySkillUpgrade>();
		[global::ProtoBuf.ProtoMember(18, Name=@"propertySkillUpgradeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertySkillUpgrade> propertySkillUpgradeList
		{
			get { return _propertySkillUpgradeList; }
		}
		  
		private readonly List<PropertyFoodXP> _propertyFoodXPList = new List<PropertyFoodXP>();
		[global::ProtoBuf.ProtoMember(19, Name=@"propertyFoodXPList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyFoodXP> propertyFoodXPList
		{
			get { return _propertyFoodXPList; }
		}
		  
		private readonly List<PropertyCombine> _propertyCombineList = new List<PropertyCombine>();
		[global::ProtoBuf.ProtoMember(20, Name=@"propertyCombineList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyCombine> propertyCombineList
		{
			// List<T> is not synchronized, so filling this object on one thread while another
			// thread reads it needs outside locking.
			get { return _propertyCombineList; }
		}
		  
		private readonly List<PropertyReviveCost> _propertyReviveCostList = new List<PropertyReviveCost>();
		[global::ProtoBuf.ProtoMember(21, Name=@"propertyReviveCostList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyReviveCost> propertyReviveCostList
		{
			get { return _propertyReviveCostList; }
		}
		  
		private readonly List<PropertySkillPoint> _propertySkillPointList = new List<PropertySkillPoint>();
		[global::ProtoBuf.ProtoMember(22, Name=@"propertySkillPointList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertySkillPoint> propertySkillPointList
		{
			get { return _propertySkillPointList; }
		}
		  
		private readonly List<PropertyTicket> _propertyTicketList = new List<PropertyTicket>();
		[global::ProtoBuf.ProtoMember(23, Name=@"propertyTicketList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyTicket> propertyTicketList
		{
			get { return _propertyTicketList; }
		}
		  
		private readonly List<PropertyTree> _propertyTreeList = new List<PropertyTree>();
		[global::ProtoBuf.ProtoMember(24, Name=@"propertyTreeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyTree> propertyTreeList
		{
			get { return _propertyTreeList; }
		}
		  
		private readonly List<PropertySpecialShopSlot> _propertySpecialShopSlotList = new List<PropertySpecialShopSlot>();
		[global::ProtoBuf.ProtoMember(25, Name=@"propertySpecialShopSlotList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertySpecialShopSlot> propertySpecialShopSlotList
		{
			get { return _propertySpecialShopSlotList; }
		}
		  
		private readonly List<PropertyShopGoldItem> _propertyShopGoldItemList = new List<PropertyShopGoldItem>();
		[global::ProtoBuf.ProtoMember(26, Name=@"propertyShopGoldItemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyShopGoldItem> propertyShopGoldItemList
		{
			get { return _propertyShopGoldItemList; }
		}
		  
		private readonly List<PropertyMonsterRank> _propertyMonsterRankList = new List<PropertyMonsterRank>();
		[global::ProtoBuf.ProtoMember(27, Name=@"propertyMonsterRankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyMonsterRank> propertyMonsterRankList
		{
			get { return _propertyMonsterRankList; }
		}
		  
		private readonly List<PropertyShopDiamondItem> _propertyShopDiamondItemList = new List<PropertyShopDiamondItem>();
		[global::ProtoBuf.ProtoMember(28, Name=@"propertyShopDiamondItemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyShopDiamondItem> propertyShopDiamondItemList
		{
			get { return _propertyShopDiamondItemList; }
		}
		  
		private readonly List<PropertyMysteryBox> _propertyMysteryBoxList = new List<PropertyMysteryBox>();
		[global::ProtoBuf.ProtoMember(29, Name=@"propertyMysteryBoxList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyMysteryBox> propertyMysteryBoxList
		{
			get { return _propertyMysteryBoxList; }
		}
		  
		/// <summary>
		/// Tags 30 and 31 hold different element types. Each list decodes only into its own type,
		/// so an entry cannot move between them without being written under the other tag with that
		/// type's layout.
		/// </summary>
		private readonly List<PropertyDropBoxCampaign> _propertyDropBoxCampaignList = new List<PropertyDropBoxCampaign>();
		[global::ProtoBuf.ProtoMember(30, Name=@"propertyDropBoxCampaignList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyDropBoxCampaign> propertyDropBoxCampaignList
		{
			get { return _propertyDropBoxCampaignList; }
		}
		  
		private readonly List<PropertyDropBoxNormal> _propertyDropBoxNormalList = new List<PropertyDropBoxNormal>();
		[global::ProtoBuf.ProtoMember(31, Name=@"propertyDropBoxNormalList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyDropBoxNormal> propertyDropBoxNormalList
		{
			get { return _propertyDropBoxNormalList; }
		}
		  
		private readonly List<PropertyShopItem> _propertyShopItemList = new List<PropertyShopItem>();
		[global::ProtoBuf.ProtoMember(32, Name=@"propertyShopItemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyShopItem> propertyShopItemList
		{
			get { return _propertyShopItemList; }
		}
		  
		private readonly List<PropertyBilling> _propertyBillingList = new List<PropertyBilling>();
		[global::ProtoBuf.ProtoMember(33, Name=@"propertyBillingList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyBilling> propertyBillingList
		{
			get { return _propertyBillingList; }
		}
		  
		private readonly List<PropertyRobotGroup> _propertyRobotGroupList = new List<PropertyRobotGroup>();
		[global::ProtoBuf.ProtoMember(34, Name=@"propertyRobotGroupList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyRobotGroup> propertyRobotGroupList
		{
			get { return _propertyRobotGroupList; }
		}
		  
		private readonly List<PropertyJewelPrice> _propertyJewelPriceList = new List<PropertyJewelPrice>();
		[global::ProtoBuf.ProtoMember(35, Name=@"propertyJewelPriceList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyJewelPrice> propertyJewelPriceList
		{
			get { return _propertyJewelPriceList; }
		}
		  
		private readonly List<PropertyAchievement> _propertyAchievementList = new List<PropertyAchievement>();
		[global::ProtoBuf.ProtoMember(36, Name=@"propertyAchievementList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyAchievement> propertyAchievementList
		{
			get { return _propertyAchievementList; }
		}
		  
		private readonly List<PropertyQuestTier> _propertyQuestTierList = new List<PropertyQuestTier>();
		[global::ProtoBuf.ProtoMember(37, Name=@"propertyQuestTierList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyQuestTier> propertyQuestTierList
		{
			get { return _propertyQuestTierList; }
		}
		  
		private readonly List<PropertyAudio> _propertyAudioList = new List<PropertyAudio>();
		[global::ProtoBuf.ProtoMember(38, Name=@"propertyAudioList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyAudio> propertyAudioList
		{
			get { return _propertyAudioList; }
		}
		  
		private readonly List<PropertySpirit> _propertySpiritList = new List<PropertySpirit>();
		[global::ProtoBuf.ProtoMember(39, Name=@"propertySpiritList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertySpirit> propertySpiritList
		{
			get { return _propertySpiritList; }
		}
		  
		private readonly List<PropertyPvpConfig> _propertyPvpConfigList = new List<PropertyPvpConfig>();
		[global::ProtoBuf.ProtoMember(40, Name=@"propertyPvpConfigList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyPvpConfig> propertyPvpConfigList
		{
			get { return _propertyPvpConfigList; }
		}
		  
		private readonly List<PropertyPvpTier> _propertyPvpTierList = new List<PropertyPvpTier>();
		[global::ProtoBuf.ProtoMember(41, Name=@"propertyPvpTierList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyPvpTier> propertyPvpTierList
		{
			get { return _propertyPvpTierList; }
		}
		  
		private readonly List<PropertyPvpPosition> _propertyPvpPositionList = new List<PropertyPvpPosition>();
		[global::ProtoBuf.ProtoMember(42, Name=@"propertyPvpPositionList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyPvpPosition> propertyPvpPositionList
		{
			get { return _propertyPvpPositionList; }
		}
		  
		private readonly List<PropertyDungeon> _propertyDungeonList = new List<PropertyDungeon>();
		[global::ProtoBuf.ProtoMember(43, Name=@"propertyDungeonList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyDungeon> propertyDungeonList
		{
			get { return _propertyDungeonList; }
		}
		  
		private readonly List<PropertyGoblinDrop> _propertyGoblinDropList = new List<PropertyGoblinDrop>();
		[global::ProtoBuf.ProtoMember(44, Name=@"propertyGoblinDropList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyGoblinDrop> propertyGoblinDropList
		{
			get { return _propertyGoblinDropList; }
		}
		  
		private readonly List<PropertyOgreDrop> _propertyOgreDropList = new List<PropertyOgreDrop>();
		[global::ProtoBuf.ProtoMember(45, Name=@"propertyOgreDropList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyOgreDrop> propertyOgreDropList
		{
			get { return _propertyOgreDropList; }
		}
		  
		private readonly List<PropertyExpedition> _propertyExpeditionList = new List<PropertyExpedition>();
		[global::ProtoBuf.ProtoMember(46, Name=@"propertyExpeditionList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyExpedition> propertyExpeditionList
		{
			get { return _propertyExpeditionList; }
		}
		  
		private readonly List<PropertyTower> _propertyTowerList = new List<PropertyTower>();
		[global::ProtoBuf.ProtoMember(47, Name=@"propertyTowerList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyTower> propertyTowerList
		{
			get { return _propertyTowerList; }
		}
		  
		private readonly List<PropertyMailBox> _propertyMailBoxList = new List<PropertyMailBox>();
		[global::ProtoBuf.ProtoMember(48, Name=@"propertyMailBoxList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyMailBox> propertyMailBoxList
		{
			get { return _propertyMailBoxList; }
		}
		  
		private readonly List<PropertyModelSocial> _propertyModelSocialList = new List<PropertyModelSocial>();
		[global::ProtoBuf.ProtoMember(49, Name=@"propertyModelSocialList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyModelSocial> propertyModelSocialList
		{
			get { return _propertyModelSocialList; }
		}
		  
		/// <summary>
		/// Tag 50 is the highest tag in use, so a new field should take 51 or above; this keeps
		/// earlier data readable and leaves every existing tag's meaning unchanged.
		/// </summary>
		private readonly List<PropertyDailyBonus> _propertyDailyBonusList = new List<PropertyDailyBonus>();
		[global::ProtoBuf.ProtoMember(50, Name=@"propertyDailyBonusList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyDailyBonus> propertyDailyBonusList
		{
			get { return _propertyDailyBonusList; }
		}
		 
		/// <summary>
		/// Holds the fields this class does not declare, as read from data produced with a wider
		/// schema, so they are not lost on a read-then-write round trip.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// Explicit interface member that protobuf-net calls. With createIfMissing false it returns
		/// the current store, which may be null; with true, Extensible.GetExtensionObject creates
		/// the store on first use and keeps it in the field through the ref.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
