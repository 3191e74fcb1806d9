/*
 * Holds a checkSeconds value and a list of mail entries; each entry is a nested
 * PropertyMailBoxMail message carried in field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyMailBox")]
  public class PropertyMailBox : IExtensible
  {
		public PropertyMailBox() {}
		
		private int _checkSeconds;
		/// <summary>
		/// Kept as a whole number of seconds in an int and written even at 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"checkSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int checkSeconds
		{
			get { return _checkSeconds; }
			set { _checkSeconds = value; }
		}
		/// <summary>
		/// Entries keep their wire order; duplicate mailType values are kept as separate entries.
		/// </summary>
		private readonly List<PropertyMailBoxMail> _propertyMailBoxMailList = new List<PropertyMailBoxMail>();
		[global::ProtoBuf.ProtoMember(2, Name=@"propertyMailBoxMailList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyMailBoxMail> propertyMailBoxMailList
		{
			get { return _propertyMailBoxMailList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
