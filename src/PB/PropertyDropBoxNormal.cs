/*
 * Stand-alone drop box for protobuf-net, keyed by a required box id under tag 1, with its
 * PropertyItemRateBean entries as repeated tag 2 and no map or level nesting.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyDropBoxNormal")]
  public class PropertyDropBoxNormal : IExtensible
  {
		public PropertyDropBoxNormal() {}
		
		private int _boxId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"boxId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int boxId
		{
			get { return _boxId; }
			set { _boxId = value; }
		}
		/// <summary>
		/// Never null and filled in place while reading; empty when tag 2 is absent.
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
