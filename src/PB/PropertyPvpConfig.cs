/*
 * No fields are declared; fields read from the wire are kept in the extension object and written
 * back on serialise.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyPvpConfig")]
  public class PropertyPvpConfig : IExtensible
  {
		public PropertyPvpConfig() {}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
