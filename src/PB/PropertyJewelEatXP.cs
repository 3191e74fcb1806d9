/*
 * Carries two item lists for one star value. Both lists are created with the object and have no
 * setter, so protobuf-net fills them in place on read and callers add to them rather than assign.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyJewelEatXP")]
  public class PropertyJewelEatXP : IExtensible
  {
		public PropertyJewelEatXP() {}
		
		private int _star;
		/// <summary>
		/// star is required, so it is written even when 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}
		/// <summary>
		/// Readonly field: the reference never changes, so merging a message into an object that
		/// already has items appends to those items rather than replacing them.
		/// </summary>
		private readonly List<PropertyItemBean> _propertyJewelXPList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(2, Name=@"propertyJewelXPList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyJewelXPList
		{
			get { return _propertyJewelXPList; }
		}
		  
		private readonly List<PropertyItemBean> _propertyJewelEatCostList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(3, Name=@"propertyJewelEatCostList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyJewelEatCostList
		{
			get { return _propertyJewelEatCostList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
