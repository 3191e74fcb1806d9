/*
 * Top of a three-step drop-box tree for protobuf-net: a campaign holds maps, each map holds
 * levels, and each level holds PropertyItemRateBean reward entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyDropBoxCampaign")]
  public class PropertyDropBoxCampaign : IExtensible
  {
		public PropertyDropBoxCampaign() {}
		
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Repeated tag 2; deserializing appends each map here, keeping the order they had in the
		/// data.
		/// </summary>
		private readonly List<PropertyDropBoxMap> _propertyMapList = new List<PropertyDropBoxMap>();
		[global::ProtoBuf.ProtoMember(2, Name=@"propertyMapList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyDropBoxMap> propertyMapList
		{
			get { return _propertyMapList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
