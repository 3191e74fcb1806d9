/*
 * For one star value, lists monster XP items plus the item costs of eating and of fusing; it has
 * the same shape as PropertyJewelEatXP with an extra fuse cost list at field 4. Each list is
 * created with the object and has no setter, so it is never null and is filled in place.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyMonsterEatXP")]
  public class PropertyMonsterEatXP : IExtensible
  {
		public PropertyMonsterEatXP() {}
		
		private int _star;
		/// <summary>
		/// star is required and written even when 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}
		/// <summary>
		/// Field numbers 2, 3 and 4 tie each list to its slot on the wire; swapping them between
		/// lists would move data into the wrong list when reading data written before the swap.
		/// </summary>
		private readonly List<PropertyItemBean> _propertyMonsterXPList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(2, Name=@"propertyMonsterXPList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyMonsterXPList
		{
			get { return _propertyMonsterXPList; }
		}
		  
		private readonly List<PropertyItemBean> _propertyMonsterEatCostList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(3, Name=@"propertyMonsterEatCostList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyMonsterEatCostList
		{
			get { return _propertyMonsterEatCostList; }
		}
		  
		private readonly List<PropertyItemBean> _propertyMonsterFuseCostList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(4, Name=@"propertyMonsterFuseCostList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyMonsterFuseCostList
		{
			get { return _propertyMonsterFuseCostList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
