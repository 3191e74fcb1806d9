/*
 * A protobuf-net message for a tree. It holds five required integers: id, map, map difficulty,
 * minutes and a random-reward count. It also has two repeated lists, fixed rewards as
 * PropertyItemBean and weighted random rewards as PropertyItemRateBean. Both lists are readonly,
 * created empty, and filled in place when the message is decoded.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyTree")]
  public class PropertyTree : IExtensible
  {
		public PropertyTree() {}
		
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _mapId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mapId
		{
			get { return _mapId; }
			set { _mapId = value; }
		}
		private int _mapDifficult;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"mapDifficult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mapDifficult
		{
			get { return _mapDifficult; }
			set { _mapDifficult = value; }
		}
		private int _minutes;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"minutes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int minutes
		{
			get { return _minutes; }
			set { _minutes = value; }
		}
		/// <summary>
		/// This is its own required field. Nothing in this class ties it to the length of
		/// propertyRandomRewardList.
		/// </summary>
		private int _randomRewardCount;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"randomRewardCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int randomRewardCount
		{
			get { return _randomRewardCount; }
			set { _randomRewardCount = value; }
		}
		private readonly List<PropertyItemBean> _propertyRewardList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(6, Name=@"propertyRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyRewardList
		{
			get { return _propertyRewardList; }
		}
		  
		/// <summary>
		/// This list uses a different element type from propertyRewardList, PropertyItemRateBean,
		/// so the two reward kinds cannot be mixed in one list.
		/// </summary>
		private readonly List<PropertyItemRateBean> _propertyRandomRewardList = new List<PropertyItemRateBean>();
		[global::ProtoBuf.ProtoMember(7, Name=@"propertyRandomRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemRateBean> propertyRandomRewardList
		{
			get { return _propertyRandomRewardList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
