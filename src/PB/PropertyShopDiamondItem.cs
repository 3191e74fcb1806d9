/*
 * Declares no fields; protobuf-net stores every field it reads for this message in the extension
 * object and re-emits them on write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyShopDiamondItem")]
  public class PropertyShopDiamondItem : IExtensible
  {
		public PropertyShopDiamondItem() {}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
