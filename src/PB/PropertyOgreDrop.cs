/*
 * Declares no fields; the extension object keeps whatever fields are read so that writing the
 * object re-emits them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyOgreDrop")]
  public class PropertyOgreDrop : IExtensible
  {
		public PropertyOgreDrop() {}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
