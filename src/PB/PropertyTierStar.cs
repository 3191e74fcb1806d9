/*
 * A protobuf-net message with a tier and the star range that belongs to it, as three required
 * varint integers. Unknown wire fields go into extensionObject, as in the other generated PB
 * messages.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyTierStar")]
  public class PropertyTierStar : IExtensible
  {
		public PropertyTierStar() {}
		
		private int _tier;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tier", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int tier
		{
			get { return _tier; }
			set { _tier = value; }
		}
		private int _starStart;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"starStart", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int starStart
		{
			get { return _starStart; }
			set { _starStart = value; }
		}
		/// <summary>
		/// Nothing here checks that starEnd is at least starStart; either bound can be any int.
		/// </summary>
		private int _starEnd;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"starEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int starEnd
		{
			get { return _starEnd; }
			set { _starEnd = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
