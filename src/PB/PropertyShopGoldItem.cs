/*
 * Empty contract: unknown fields read for it survive a read-then-write round trip through the
 * extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyShopGoldItem")]
  public class PropertyShopGoldItem : IExtensible
  {
		public PropertyShopGoldItem() {}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
