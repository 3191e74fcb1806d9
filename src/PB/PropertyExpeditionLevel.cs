/*
 * Expedition level for protobuf-net with no scalar fields: a reward list of PropertyItemBean under
 * tag 1 and a random reward list of PropertyItemRateBean under tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyExpeditionLevel")]
  public class PropertyExpeditionLevel : IExtensible
  {
		public PropertyExpeditionLevel() {}
		
		/// <summary>
		/// Both lists are optional repeated fields, so a level with neither is a valid message with
		/// both lists empty.
		/// </summary>
		private readonly List<PropertyItemBean> _propertyRewardList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(1, Name=@"propertyRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyRewardList
		{
			get { return _propertyRewardList; }
		}
		  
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
