/*
 * Defines one daily bonus entry as a protobuf-net message: a required int identifier under tag 1
 * and a list of reward items under tag 2, which the deserializer fills in place.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyDailyBonus")]
  public class PropertyDailyBonus : IExtensible
  {
		public PropertyDailyBonus() {}
		
		private int _id;
		/// <summary>
		/// TwosComplement writes the int as a plain varint: 5 takes one byte, but any negative
		/// value, such as -1, takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Never null; an entry read without tag 2 has an empty reward list.
		/// </summary>
		private readonly List<PropertyItemBean> _propertyRewardList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(2, Name=@"propertyRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyRewardList
		{
			get { return _propertyRewardList; }
		}
		 
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
