/*
 * One upgrade step: a level number and the items it costs.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertySkillUpgradeLevel")]
  public class PropertySkillUpgradeLevel : IExtensible
  {
		public PropertySkillUpgradeLevel() {}
		
		private int _level;
		/// <summary>
		/// level is required, so it is written even at 0; nothing here checks the order of levels
		/// or gaps between them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		/// <summary>
		/// An upgrade with no cost keeps an empty list, which writes no bytes, so reading gives an
		/// empty list rather than null.
		/// </summary>
		private readonly List<PropertyItemBean> _propertyCostList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(2, Name=@"propertyCostList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyCostList
		{
			get { return _propertyCostList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
