/*
 * Expedition for protobuf-net: a required id under tag 1 and its levels as repeated tag 2 of
 * PropertyExpeditionLevel.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyExpedition")]
  public class PropertyExpedition : IExtensible
  {
		public PropertyExpedition() {}
		
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// The levels carry no number of their own, so a level is known only by its position in
		/// this list, which keeps data order.
		/// </summary>
		private readonly List<PropertyExpeditionLevel> _propertyExpeditionLevelList = new List<PropertyExpeditionLevel>();
		[global::ProtoBuf.ProtoMember(2, Name=@"propertyExpeditionLevelList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyExpeditionLevel> propertyExpeditionLevelList
		{
			get { return _propertyExpeditionLevelList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
