/*
 * Middle level of the map tree: one missionID and its ordered list of difficulty entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyMapMission")]
  public class PropertyMapMission : IExtensible
  {
		public PropertyMapMission() {}
		
		/// <summary>
		/// missionID is required and is written even when 0.
		/// </summary>
		private int _missionID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"missionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int missionID
		{
			get { return _missionID; }
			set { _missionID = value; }
		}
		/// <summary>
		/// Each entry is a length-delimited nested message; the list index is the only link between
		/// a difficulty and its place in the mission, since PropertyMapDifficult carries no id.
		/// </summary>
		private readonly List<PropertyMapDifficult> _propertyMapDifficultList = new List<PropertyMapDifficult>();
		[global::ProtoBuf.ProtoMember(2, Name=@"propertyMapDifficultList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyMapDifficult> propertyMapDifficultList
		{
			get { return _propertyMapDifficultList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
