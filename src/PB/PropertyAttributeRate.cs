/*
 * Per-star attribute rates read and written with protobuf-net: an int star under tag 1 and six
 * float rates under tags 2 to 7, all required. Fields with tags this class does not know are kept
 * in the extension object, so they survive a read and rewrite.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyAttributeRate")]
  public class PropertyAttributeRate : IExtensible
  {
		public PropertyAttributeRate() {}
		
		/// <summary>
		/// star is the only integer member and is encoded as a varint.
		/// </summary>
		private int _star;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}
		/// <summary>
		/// FixedSize stores each float as four bytes on the wire, whatever its value; IsRequired
		/// writes it even when it is 0.
		/// </summary>
		private float _hp;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float hp
		{
			get { return _hp; }
			set { _hp = value; }
		}
		private float _atk;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"atk", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float atk
		{
			get { return _atk; }
			set { _atk = value; }
		}
		private float _def;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"def", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float def
		{
			get { return _def; }
			set { _def = value; }
		}
		private float _critchance;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"critchance", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float critchance
		{
			get { return _critchance; }
			set { _critchance = value; }
		}
		private float _critDmg;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"critDmg", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float critDmg
		{
			get { return _critDmg; }
			set { _critDmg = value; }
		}
		private float _dodge;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"dodge", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float dodge
		{
			get { return _dodge; }
			set { _dodge = value; }
		}
		/// <summary>
		/// Created only when protobuf-net asks with createIfMissing true, so it stays null for
		/// messages with no unknown fields.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
