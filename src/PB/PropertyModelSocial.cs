/*
 * Carries social settings as a protobuf-net message: four required int values under tags 1 to 4,
 * then three lists under tags 5 to 7. Two of the lists hold item rewards, and the third nests one
 * PropertyModelSocialPlatform message per entry. The lists are readonly and are filled in place by
 * the deserializer, so reading into an existing instance adds to them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyModelSocial")]
  public class PropertyModelSocial : IExtensible
  {
		public PropertyModelSocial() {}
		
		/// <summary>
		/// Required, so the value is written even when it is 0. Zero encodes as the tag byte plus a
		/// single zero byte.
		/// </summary>
		private int _inGameFriendLimit;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"inGameFriendLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int inGameFriendLimit
		{
			get { return _inGameFriendLimit; }
			set { _inGameFriendLimit = value; }
		}
		private int _receivedRequestLimit;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"receivedRequestLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int receivedRequestLimit
		{
			get { return _receivedRequestLimit; }
			set { _receivedRequestLimit = value; }
		}
		private int _sendRequestLimit;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sendRequestLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sendRequestLimit
		{
			get { return _sendRequestLimit; }
			set { _sendRequestLimit = value; }
		}
		private int _sendGiftIntervalHours;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"sendGiftIntervalHours", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sendGiftIntervalHours
		{
			get { return _sendGiftIntervalHours; }
			set { _sendGiftIntervalHours = value; }
		}
		/// <summary>
		/// The recipient and sender lists share the element type PropertyItemBean and are told
		/// apart only by tags 5 and 6. Swapping the tag numbers would swap the two reward sets when
		/// older data is read.
		/// </summary>
		private readonly List<PropertyItemBean> _propertyRecipientRewardList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(5, Name=@"propertyRecipientRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyRecipientRewardList
		{
			get { return _propertyRecipientRewardList; }
		}
		  
		private readonly List<PropertyItemBean> _propertySenderRewardList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(6, Name=@"propertySenderRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertySenderRewardList
		{
			get { return _propertySenderRewardList; }
		}
		  
		/// <summary>
		/// Each element is a full nested message with its own platform string and reward list,
		/// decoded recursively under tag 7.
		/// </summary>
		private readonly List<PropertyModelSocialPlatform> _propertyModelSocialPlatformList = new List<PropertyModelSocialPlatform>();
		[global::ProtoBuf.ProtoMember(7, Name=@"propertyModelSocialPlatformList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyModelSocialPlatform> propertyModelSocialPlatformList
		{
			get { return _propertyModelSocialPlatformList; }
		}
		 
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
