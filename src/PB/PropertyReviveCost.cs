/*
 * Wraps a single required int cost with no range check; it is written even when 0, so a zero cost
 * still appears on the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyReviveCost")]
  public class PropertyReviveCost : IExtensible
  {
		public PropertyReviveCost() {}
		
		private int _cost;
		/// <summary>
		/// A negative cost is accepted unchanged and encoded as a ten-byte varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cost
		{
			get { return _cost; }
			set { _cost = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
