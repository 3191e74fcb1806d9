/*
 * For one skill slot, lists upgrade levels, each a PropertySkillUpgradeLevel with its own item
 * cost list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertySkillUpgrade")]
  public class PropertySkillUpgrade : IExtensible
  {
		public PropertySkillUpgrade() {}
		
		private int _slot;
		/// <summary>
		/// slot is required and varint-encoded; it is written even for slot 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int slot
		{
			get { return _slot; }
			set { _slot = value; }
		}
		/// <summary>
		/// The list reference is readonly; protobuf-net adds each decoded level to it, keeping wire
		/// order.
		/// </summary>
		private readonly List<PropertySkillUpgradeLevel> _propertySkillUpgradeLevelList = new List<PropertySkillUpgradeLevel>();
		[global::ProtoBuf.ProtoMember(2, Name=@"propertySkillUpgradeLevelList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertySkillUpgradeLevel> propertySkillUpgradeLevelList
		{
			get { return _propertySkillUpgradeLevelList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
