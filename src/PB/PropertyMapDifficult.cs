/*
 * Leaf of the map tree: one difficulty entry with a cost list and a fixed reward list of
 * PropertyItemBean, plus a random reward list of PropertyItemRateBean entries. It declares no id
 * field, so the code here gives a difficulty no identity beyond its index in the owning mission's
 * list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyMapDifficult")]
  public class PropertyMapDifficult : IExtensible
  {
		public PropertyMapDifficult() {}
		
		/// <summary>
		/// An entry with no cost keeps an empty list, which writes no bytes and reads back as
		/// empty.
		/// </summary>
		private readonly List<PropertyItemBean> _propertyMissionCostList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(1, Name=@"propertyMissionCostList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyMissionCostList
		{
			get { return _propertyMissionCostList; }
		}
		  
		private readonly List<PropertyItemBean> _propertyMissionRewardList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(2, Name=@"propertyMissionRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyMissionRewardList
		{
			get { return _propertyMissionRewardList; }
		}
		  
		/// <summary>
		/// Field 3 uses a different element type from fields 1 and 2, so its entries cannot be
		/// mixed into the PropertyItemBean lists.
		/// </summary>
		private readonly List<PropertyItemRateBean> _propertyMissionRandomRewardList = new List<PropertyItemRateBean>();
		[global::ProtoBuf.ProtoMember(3, Name=@"propertyMissionRandomRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemRateBean> propertyMissionRandomRewardList
		{
			get { return _propertyMissionRandomRewardList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
