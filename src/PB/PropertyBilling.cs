/*
 * Billing entry read and written with protobuf-net: a string id, an int shop item id and a price
 * string under tags 1 to 3, plus a repeated reward list under tag 4.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyBilling")]
  public class PropertyBilling : IExtensible
  {
		public PropertyBilling() {}
		
		private string _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _shopItemId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"shopItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int shopItemId
		{
			get { return _shopItemId; }
			set { _shopItemId = value; }
		}
		/// <summary>
		/// usPrice is kept as text, so any arithmetic on it needs the caller to parse it first.
		/// </summary>
		private string _usPrice;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"usPrice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string usPrice
		{
			get { return _usPrice; }
			set { _usPrice = value; }
		}
		/// <summary>
		/// Never null; deserializing fills it in place, and it stays empty when tag 4 is absent.
		/// </summary>
		private readonly List<PropertyItemBean> _propertyRewardList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(4, Name=@"propertyRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyRewardList
		{
			get { return _propertyRewardList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
