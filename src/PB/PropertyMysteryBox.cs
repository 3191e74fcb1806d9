/*
 * Protobuf message without fields; protobuf-net keeps any incoming fields in the extension object
 * so they round-trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyMysteryBox")]
  public class PropertyMysteryBox : IExtensible
  {
		public PropertyMysteryBox() {}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
