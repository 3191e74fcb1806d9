/*
 * Protobuf message with no fields of its own; anything read for it is held in the extension object
 * and written back unchanged.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyRobotGroup")]
  public class PropertyRobotGroup : IExtensible
  {
		public PropertyRobotGroup() {}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
