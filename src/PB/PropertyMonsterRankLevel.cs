/*
 * One star step of a monster rank: the star number and the items it costs.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyMonsterRankLevel")]
  public class PropertyMonsterRankLevel : IExtensible
  {
		public PropertyMonsterRankLevel() {}
		
		private int _star;
		/// <summary>
		/// star is required and written even at 0; nothing here checks that steps are unique or
		/// ordered.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}
		/// <summary>
		/// The cost list is never null, so a step with no cost reads back as an empty list rather
		/// than a missing one.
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
