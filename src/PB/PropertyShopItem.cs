/*
 * One shop entry: id, tab and icon name, a cost list and a reward list, plus three star fields
 * (minStar, maxStar, guarantStar). The scalars are required and the two lists are optional, so
 * field numbers 1 to 8 interleave required and repeated members, and changing any number stops
 * data written with the old numbering from reading correctly.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyShopItem")]
  public class PropertyShopItem : IExtensible
  {
		public PropertyShopItem() {}
		
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _tab;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tab", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int tab
		{
			get { return _tab; }
			set { _tab = value; }
		}
		private string _icon;
		/// <summary>
		/// icon is a string and starts as null on a new object, unlike the int fields, which start
		/// at 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		/// <summary>
		/// Cost and reward lists share PropertyItemBean, so a cost of 100 of item 2 is one bean
		/// with id 2 and count 100.
		/// </summary>
		private readonly List<PropertyItemBean> _propertyCostList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(4, Name=@"propertyCostList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyCostList
		{
			get { return _propertyCostList; }
		}
		  
		private readonly List<PropertyItemBean> _propertyRewardList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(5, Name=@"propertyRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyRewardList
		{
			get { return _propertyRewardList; }
		}
		  
		/// <summary>
		/// The three star fields are independent ints; nothing here enforces minStar &lt;= maxStar
		/// or that guarantStar lies between them, so minStar 5 with maxStar 3 is stored as given.
		/// </summary>
		private int _minStar;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"minStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int minStar
		{
			get { return _minStar; }
			set { _minStar = value; }
		}
		private int _maxStar;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"maxStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int maxStar
		{
			get { return _maxStar; }
			set { _maxStar = value; }
		}
		private int _guarantStar;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"guarantStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int guarantStar
		{
			get { return _guarantStar; }
			set { _guarantStar = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
