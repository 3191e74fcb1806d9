/*
 * Protobuf message with no declared fields; whatever fields arrive are held in the extension
 * object and written back unchanged.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertySpecialShopSlot")]
  public class PropertySpecialShopSlot : IExtensible
  {
		public PropertySpecialShopSlot() {}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
