/*
 * A protobuf-net message for one tower level. It holds a required level number and three repeated
 * PropertyItemBean lists: costs, first-clear rewards and repeat rewards. The lists are created
 * with the object and exposed without setters, so callers and the deserializer fill them in place.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyTowerLevel")]
  public class PropertyTowerLevel : IExtensible
  {
		public PropertyTowerLevel() {}
		
		private int _level;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		/// <summary>
		/// This field is optional, so it can arrive empty. A reader must treat an empty list as "no
		/// cost", not as missing data.
		/// </summary>
		private readonly List<PropertyItemBean> _propertyCostList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(2, Name=@"propertyCostList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyCostList
		{
			get { return _propertyCostList; }
		}
		  
		private readonly List<PropertyItemBean> _propertyFirstRewardList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(3, Name=@"propertyFirstRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyFirstRewardList
		{
			get { return _propertyFirstRewardList; }
		}
		  
		/// <summary>
		/// Tag 4 is separate from tag 3, so a level can list different items for a repeat clear
		/// than for the first one.
		/// </summary>
		private readonly List<PropertyItemBean> _propertyRepeatRewardList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(4, Name=@"propertyRepeatRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyRepeatRewardList
		{
			get { return _propertyRepeatRewardList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
