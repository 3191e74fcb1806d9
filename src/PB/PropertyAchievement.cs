/*
 * Achievement record read and written with protobuf-net: five required scalars under tags 1 to 5
 * and a repeated reward list under tag 6. The tag numbers, not the property names, identify each
 * field in the binary data, so they must stay fixed for stored data to read back.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyAchievement")]
  public class PropertyAchievement : IExtensible
  {
		public PropertyAchievement() {}
		
		/// <summary>
		/// IsRequired makes the serializer write id even when it is zero; TwosComplement encodes it
		/// as a varint, where negative values take ten bytes.
		/// </summary>
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _groupId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"groupId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int groupId
		{
			get { return _groupId; }
			set { _groupId = value; }
		}
		private int _typeID;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"typeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int typeID
		{
			get { return _typeID; }
			set { _typeID = value; }
		}
		private string _targetID;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"targetID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string targetID
		{
			get { return _targetID; }
			set { _targetID = value; }
		}
		private int _count;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		/// <summary>
		/// Read-only and never null: deserializing appends entries to this list, and a message
		/// without tag 6 leaves it empty.
		/// </summary>
		private readonly List<PropertyItemBean> _propertyRewardList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(6, Name=@"propertyRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyRewardList
		{
			get { return _propertyRewardList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
