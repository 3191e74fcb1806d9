/*
 * One level of a dungeon for protobuf-net: a required level number under tag 1 and its random
 * reward entries as repeated tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyDungeonLevel")]
  public class PropertyDungeonLevel : IExtensible
  {
		public PropertyDungeonLevel() {}
		
		private int _Level;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Level
		{
			get { return _Level; }
			set { _Level = value; }
		}
		/// <summary>
		/// Getter-only list of PropertyItemRateBean, filled in place on read and empty if tag 2 is
		/// absent.
		/// </summary>
		private readonly List<PropertyItemRateBean> _propertyRandomRewardList = new List<PropertyItemRateBean>();
		[global::ProtoBuf.ProtoMember(2, Name=@"propertyRandomRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemRateBean> propertyRandomRewardList
		{
			get { return _propertyRandomRewardList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
