/*
 * A protobuf-net message of four required integer fields, tagged 1 to 4. All are encoded as plain
 * varints, with no sub-messages or lists. Any fields read from the wire that this class does not
 * know are kept in extensionObject through IExtensible.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyTicket")]
  public class PropertyTicket : IExtensible
  {
		public PropertyTicket() {}
		
		private int _id;
		/// <summary>
		/// IsRequired makes protobuf-net write the tag even when the value is 0, so the receiver
		/// always sees all four fields.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// The spelling capcity is also the wire name, so it must match the other side of the
		/// contract.
		/// </summary>
		private int _capcity;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"capcity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int capcity
		{
			get { return _capcity; }
			set { _capcity = value; }
		}
		private int _maxCapacity;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"maxCapacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int maxCapacity
		{
			get { return _maxCapacity; }
			set { _maxCapacity = value; }
		}
		private int _generateMinutes;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"generateMinutes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int generateMinutes
		{
			get { return _generateMinutes; }
			set { _generateMinutes = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
