/*
 * Audio entry read and written with protobuf-net: event id, param, name and volume under tags 1 to
 * 4, all required.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyAudio")]
  public class PropertyAudio : IExtensible
  {
		public PropertyAudio() {}
		
		private int _eventId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int eventId
		{
			get { return _eventId; }
			set { _eventId = value; }
		}
		/// <summary>
		/// Strings are length-prefixed UTF-8 on the wire; DataFormat.Default is the only format
		/// used for them.
		/// </summary>
		private string _param;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string param
		{
			get { return _param; }
			set { _param = value; }
		}
		private string _name;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// volume is a four-byte float; this record keeps it as given and applies no range.
		/// </summary>
		private float _volume;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"volume", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float volume
		{
			get { return _volume; }
			set { _volume = value; }
		}
		/// <summary>
		/// Holds fields with unknown tags so they are written back unchanged.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
