/*
 * One PvP tier: its number, a propertyFirstRewardList of items and a list of levels within the
 * tier, each level (PropertyPvpTierLevel) carrying a score and weekly rewards.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyPvpTier")]
  public class PropertyPvpTier : IExtensible
  {
		public PropertyPvpTier() {}
		
		private int _tier;
		/// <summary>
		/// tier is required and sent even at 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tier", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int tier
		{
			get { return _tier; }
			set { _tier = value; }
		}
		/// <summary>
		/// This list belongs to the tier as a whole and is separate from the per-level reward lists
		/// in field 3.
		/// </summary>
		private readonly List<PropertyItemBean> _propertyFirstRewardList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(2, Name=@"propertyFirstRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyFirstRewardList
		{
			get { return _propertyFirstRewardList; }
		}
		  
		/// <summary>
		/// Levels are kept in wire order; no lookup by level or score is done here, so callers
		/// search the list themselves.
		/// </summary>
		private readonly List<PropertyPvpTierLevel> _propertyPvpTierLevelList = new List<PropertyPvpTierLevel>();
		[global::ProtoBuf.ProtoMember(3, Name=@"propertyPvpTierLevelList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyPvpTierLevel> propertyPvpTierLevelList
		{
			get { return _propertyPvpTierLevelList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
