/*
 * Essence record for protobuf-net: two required ints, id under tag 1 and star under tag 2, both
 * encoded as varints.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyEssence")]
  public class PropertyEssence : IExtensible
  {
		public PropertyEssence() {}
		
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _star;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}
		/// <summary>
		/// Keeps unknown tags so a read-then-write round trip does not drop them.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
