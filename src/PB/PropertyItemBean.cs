/*
 * Holds one id and count pair, the element used by the cost, reward and price lists of the other
 * messages here. It can be built empty for deserialization, from two ints, or from a
 * VALRARIX.BeanItem.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyItemBean")]
  public class PropertyItemBean : IExtensible
  {
		public PropertyItemBean() {}

		public PropertyItemBean(int id, int count)
		{
			_id = id;
			_count = count;
		}

		/// <summary>
		/// Copies a server item: its number becomes the count.
		/// </summary>
		public PropertyItemBean(VALRARIX.BeanItem item)
		{
			_id = item.id;
			_count = item.number;
		}
		
		private int _id;
		/// <summary>
		/// IsRequired makes protobuf-net write id even when it is 0; TwosComplement sends it as a
		/// plain varint, so a negative id takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _count;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
