/*
 * Drop-box level for protobuf-net, keyed by a required mission id under tag 1, with its reward
 * entries as repeated tag 2; it is the leaf of the campaign, map and level tree.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyDropBoxLevel")]
  public class PropertyDropBoxLevel : IExtensible
  {
		public PropertyDropBoxLevel() {}
		
		private int _missionId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"missionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int missionId
		{
			get { return _missionId; }
			set { _missionId = value; }
		}
		/// <summary>
		/// Holds PropertyItemRateBean entries, not PropertyItemBean; it is never null and empty
		/// when tag 2 is absent.
		/// </summary>
		private readonly List<PropertyItemRateBean> _propertyRewardList = new List<PropertyItemRateBean>();
		[global::ProtoBuf.ProtoMember(2, Name=@"propertyRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemRateBean> propertyRewardList
		{
			get { return _propertyRewardList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
