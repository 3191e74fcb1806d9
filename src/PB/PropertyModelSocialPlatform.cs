/*
 * Pairs a required platform string with a list of reward entries as a protobuf-net message.
 * Instances arrive nested inside the tag 7 list of PropertyModelSocial.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyModelSocialPlatform")]
  public class PropertyModelSocialPlatform : IExtensible
  {
		public PropertyModelSocialPlatform() {}
		
		private string _platform;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"platform", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string platform
		{
			get { return _platform; }
			set { _platform = value; }
		}
		/// <summary>
		/// The element type is PropertyItemRateBean, not the PropertyItemBean used by the other
		/// reward lists. Entries under tag 2 here are decoded only with the PropertyItemRateBean
		/// layout.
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
