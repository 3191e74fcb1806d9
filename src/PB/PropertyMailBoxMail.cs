/*
 * One mail entry: a mailType and an expireHour, both required ints, used as elements of
 * PropertyMailBox's list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyMailBoxMail")]
  public class PropertyMailBoxMail : IExtensible
  {
		public PropertyMailBoxMail() {}
		
		private int _mailType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mailType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mailType
		{
			get { return _mailType; }
			set { _mailType = value; }
		}
		private int _expireHour;
		/// <summary>
		/// expireHour is a bare int with no unit conversion here; TwosComplement encoding means a
		/// negative value costs ten bytes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"expireHour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int expireHour
		{
			get { return _expireHour; }
			set { _expireHour = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
