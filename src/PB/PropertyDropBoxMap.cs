/*
 * Middle step of the drop-box tree for protobuf-net: a required map id under tag 1 and its levels
 * as repeated tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyDropBoxMap")]
  public class PropertyDropBoxMap : IExtensible
  {
		public PropertyDropBoxMap() {}
		
		private int _mapId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mapId
		{
			get { return _mapId; }
			set { _mapId = value; }
		}
		/// <summary>
		/// Nested messages are read into this existing list in data order; a map with no levels
		/// leaves it empty.
		/// </summary>
		private readonly List<PropertyDropBoxLevel> _propertyLevelList = new List<PropertyDropBoxLevel>();
		[global::ProtoBuf.ProtoMember(2, Name=@"propertyLevelList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyDropBoxLevel> propertyLevelList
		{
			get { return _propertyLevelList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
