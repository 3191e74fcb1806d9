/*
 * Protobuf message with no declared fields; protobuf-net keeps any fields it reads from the wire
 * in the extension object and writes them back out.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyGoblinDrop")]
  public class PropertyGoblinDrop : IExtensible
  {
		public PropertyGoblinDrop() {}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
