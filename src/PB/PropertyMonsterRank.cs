/*
 * Names a monster type by string and lists its per-star rank entries, each a
 * PropertyMonsterRankLevel with its own cost list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyMonsterRank")]
  public class PropertyMonsterRank : IExtensible
  {
		public PropertyMonsterRank() {}
		
		/// <summary>
		/// Unlike the int fields, this starts as null on an object built with the parameterless
		/// constructor, and stays null until it is set or read.
		/// </summary>
		private string _monsterType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"monsterType", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string monsterType
		{
			get { return _monsterType; }
			set { _monsterType = value; }
		}
		/// <summary>
		/// Entries keep their wire order; nothing here checks that star values are unique.
		/// </summary>
		private readonly List<PropertyMonsterRankLevel> _propertyMonsterRankLevelList = new List<PropertyMonsterRankLevel>();
		[global::ProtoBuf.ProtoMember(2, Name=@"propertyMonsterRankLevelList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyMonsterRankLevel> propertyMonsterRankLevelList
		{
			get { return _propertyMonsterRankLevelList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
