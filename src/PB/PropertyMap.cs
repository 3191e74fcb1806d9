/*
 * Top of a three-level tree: a map holds missions (PropertyMapMission), each mission holds
 * difficulty entries (PropertyMapDifficult), and those carry the cost and reward lists.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyMap")]
  public class PropertyMap : IExtensible
  {
		public PropertyMap() {}
		
		private int _mapID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mapID
		{
			get { return _mapID; }
			set { _mapID = value; }
		}
		/// <summary>
		/// Missions keep the order they had on the wire; nothing here sorts them, and duplicate
		/// missionIDs are kept as separate entries.
		/// </summary>
		private readonly List<PropertyMapMission> _propertyMapMissionList = new List<PropertyMapMission>();
		[global::ProtoBuf.ProtoMember(2, Name=@"propertyMapMissionList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyMapMission> propertyMapMissionList
		{
			get { return _propertyMapMissionList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
