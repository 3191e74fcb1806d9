/*
 * Groups three item lists under one tier number: sell price, take-off price and rank-up star
 * items. Field numbers 1 to 4 fix the wire layout, so renumbering a member stops existing data
 * from reading into the right place.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyJewelPrice")]
  public class PropertyJewelPrice : IExtensible
  {
		public PropertyJewelPrice() {}
		
		private int _tier;
		/// <summary>
		/// tier is required and varint-encoded; it is written even when 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tier", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int tier
		{
			get { return _tier; }
			set { _tier = value; }
		}
		/// <summary>
		/// Repeated fields have no IsRequired: an empty list writes nothing and reads back as
		/// empty, not null, because the list exists from construction.
		/// </summary>
		private readonly List<PropertyItemBean> _propertySellPriceList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(2, Name=@"propertySellPriceList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertySellPriceList
		{
			get { return _propertySellPriceList; }
		}
		  
		private readonly List<PropertyItemBean> _propertyTakeOffPriceList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(3, Name=@"propertyTakeOffPriceList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyTakeOffPriceList
		{
			get { return _propertyTakeOffPriceList; }
		}
		  
		private readonly List<PropertyItemBean> _propertyRankUpStarList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(4, Name=@"propertyRankUpStarList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyRankUpStarList
		{
			get { return _propertyRankUpStarList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
