/*
 * Dungeon record for protobuf-net: id, type, UnlockLevel, OpenDay and Limit as required tags 1 to
 * 5, then the dungeon's levels as repeated tag 6. type and OpenDay are text while the others are
 * varint integers, so comparing them needs string handling.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyDungeon")]
  public class PropertyDungeon : IExtensible
  {
		public PropertyDungeon() {}
		
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private string _type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _UnlockLevel;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"UnlockLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int UnlockLevel
		{
			get { return _UnlockLevel; }
			set { _UnlockLevel = value; }
		}
		/// <summary>
		/// OpenDay is stored as a string with no format enforced here; IsRequired writes it even
		/// when it is empty.
		/// </summary>
		private string _OpenDay;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"OpenDay", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string OpenDay
		{
			get { return _OpenDay; }
			set { _OpenDay = value; }
		}
		/// <summary>
		/// Limit is a signed varint; this class places no bound on it.
		/// </summary>
		private int _Limit;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Limit
		{
			get { return _Limit; }
			set { _Limit = value; }
		}
		/// <summary>
		/// Each entry is a PropertyDungeonLevel; the list is never null and keeps data order.
		/// </summary>
		private readonly List<PropertyDungeonLevel> _propertyDungeonLevelList = new List<PropertyDungeonLevel>();
		[global::ProtoBuf.ProtoMember(6, Name=@"propertyDungeonLevelList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyDungeonLevel> propertyDungeonLevelList
		{
			get { return _propertyDungeonLevelList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
