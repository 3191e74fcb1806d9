/*
 * Pairs an int id with a float value, both required and written even at zero.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertySpirit")]
  public class PropertySpirit : IExtensible
  {
		public PropertySpirit() {}
		
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private float _value;
		/// <summary>
		/// FixedSize makes the float a four-byte IEEE 754 single on the wire, not a varint; it
		/// holds about seven significant digits, so 0.1 is stored only approximately.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float value
		{
			get { return _value; }
			set { _value = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
