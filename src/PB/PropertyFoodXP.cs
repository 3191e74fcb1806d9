/*
 * Food experience record for protobuf-net: a required int id under tag 1 and a required int exp
 * under tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyFoodXP")]
  public class PropertyFoodXP : IExtensible
  {
		public PropertyFoodXP() {}
		
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// exp is a signed varint; nothing here rejects zero or negative values.
		/// </summary>
		private int _exp;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
