/*
 * One level inside a PvP tier: a level number, a score and a weekly reward list, so two required
 * ints and one repeated nested message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyPvpTierLevel")]
  public class PropertyPvpTierLevel : IExtensible
  {
		public PropertyPvpTierLevel() {}
		
		private int _level;
		/// <summary>
		/// level is required and written even at 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _score;
		/// <summary>
		/// score is a signed int with TwosComplement encoding; small positive values take one or
		/// two bytes, and a negative one takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}
		/// <summary>
		/// Starts empty and has no setter, so reading adds the received rewards to this list.
		/// </summary>
		private readonly List<PropertyItemBean> _propertyWeekRewardList = new List<PropertyItemBean>();
		[global::ProtoBuf.ProtoMember(3, Name=@"propertyWeekRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PropertyItemBean> propertyWeekRewardList
		{
			get { return _propertyWeekRewardList; }
		}
		  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
