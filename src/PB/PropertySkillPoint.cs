/*
 * Field-less message; its extension object keeps any fields read from the wire so they are written
 * back out.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertySkillPoint")]
  public class PropertySkillPoint : IExtensible
  {
		public PropertySkillPoint() {}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
