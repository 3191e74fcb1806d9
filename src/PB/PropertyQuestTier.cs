/*
 * Groups quests under a tier number: the tier's own reward list and the PropertyQuest entries that
 * belong to it, each with its own rewards.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyQuestTier")]
  public class PropertyQuestTier : IExtensible
  {
		public PropertyQuestTier() {}
		
		private int _tier;
		/// <summary>
		/// tier is required and written even when 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tier", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int tier
		{
			get { return _tier; }
			set { _tier = value; }
		}
		/// <summary>
		/// Field 2 holds the tier's rewards and is separate from the propertyRewardList inside each
		/// PropertyQuest.
		/// </summary>
		private readonly List<PropertyItemBean> _propertyTierRewardList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(2, Name=@"propertyTierRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyTierRewardList
		{
			get { return _propertyTierRewardList; }
		}
		  
		/// <summary>
		/// Quests are stored in the order they are read; duplicate ids are kept as separate
		/// entries.
		/// </summary>
		private readonly List<PropertyQuest> _propertyQuestList = new List<PropertyQuest>();
		[global::ProtoBuf.ProtoMember(3, Name=@"propertyQuestList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyQuest> propertyQuestList
		{
			get { return _propertyQuestList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
