/*
 * Essence type record for protobuf-net: a required string type under tag 1 followed by three
 * required ints s, m and b under tags 2, 3 and 4.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyEssenceType")]
  public class PropertyEssenceType : IExtensible
  {
		public PropertyEssenceType() {}
		
		private string _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Only the tag numbers tie s, m and b to stored data; changing a tag breaks reading
		/// existing messages, while renaming the property does not.
		/// </summary>
		private int _s;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"s", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int s
		{
			get { return _s; }
			set { _s = value; }
		}
		private int _m;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"m", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int m
		{
			get { return _m; }
			set { _m = value; }
		}
		private int _b;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"b", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int b
		{
			get { return _b; }
			set { _b = value; }
		}
		/// <summary>
		/// Null until unknown fields appear.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
