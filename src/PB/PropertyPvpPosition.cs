/*
 * Holds one reward item list and no key field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyPvpPosition")]
  public class PropertyPvpPosition : IExtensible
  {
		public PropertyPvpPosition() {}
		
		/// <summary>
		/// An empty list writes no bytes, so an entry with no rewards serialises to zero length
		/// unless the extension object holds data.
		/// </summary>
		private readonly List<PropertyItemBean> _propertyRewardList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(1, Name=@"propertyRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyRewardList
		{
			get { return _propertyRewardList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
