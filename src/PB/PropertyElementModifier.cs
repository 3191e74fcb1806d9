/*
 * Element modifier for protobuf-net: a required string type under tag 1 and a required float value
 * under tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyElementModifier")]
  public class PropertyElementModifier : IExtensible
  {
		public PropertyElementModifier() {}
		
		private string _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// The property is named value, so inside its setter the word value means the setter's
		/// parameter, and the assignment stores that parameter in _value.
		/// </summary>
		private float _value;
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
