/*
 * Combine record for protobuf-net: a required int id under tag 1 and a repeated cost list under
 * tag 2, with unknown tags kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyCombine")]
  public class PropertyCombine : IExtensible
  {
		public PropertyCombine() {}
		
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Getter-only, so callers change its contents, not the list itself; a message without tag
		/// 2 leaves it empty.
		/// </summary>
		private readonly List<PropertyItemBean> _propertyCostList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(2, Name=@"propertyCostList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyCostList
		{
			get { return _propertyCostList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
