/*
 * A protobuf-net message for a tower: a required id plus a repeated list of per-level entries,
 * each a PropertyTowerLevel sub-message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyTower")]
  public class PropertyTower : IExtensible
  {
		public PropertyTower() {}
		
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// The list is readonly and has no setter, so protobuf-net appends decoded items to this
		/// one list. An empty list writes nothing.
		/// </summary>
		private readonly List<PropertyTowerLevel> _propertyTowerLevelList = new List<PropertyTowerLevel>();
		[global::ProtoBuf.ProtoMember(2, Name=@"propertyTowerLevelList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyTowerLevel> propertyTowerLevelList
		{
			get { return _propertyTowerLevelList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
