/*
 * Protocol buffer message classes for protobuf-net: an item entry with id, count, rate and type,
 * and a per-level XP table row with XP needed and diamond reward. Member attributes fix the field
 * numbers and plain varint encoding; each class's extension object holds fields the contract does
 * not declare.
 */
using UnityEngine;

using System;

namespace PB{
	[global::ProtoBuf.ProtoContractAttribute(Name="PropertyItemRateBean")]
	[Serializable]
	public class PropertyItemRateBean : global::ProtoBuf.IExtensible
	{
		public PropertyItemRateBean(){}

		private int _id;
		private int _count;

		private int _rate;
		private int _type;
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Optional fields; with a DefaultValue of zero, protobuf-net skips writing a field whose
		/// value is zero.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired=false, Name="count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}

		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired=false, Name="rate", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int rate
		{
			get { return _rate; }
			set { _rate = value; }
		}

		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired=false, Name="type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// Hands protobuf-net the lazily created extension store, so unknown fields survive a read
		/// and write.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	[global::ProtoBuf.ProtoContractAttribute(Name="PropertyPlayerXP")]
	[Serializable]
	public class PropertyPlayerXP : global::ProtoBuf.IExtensible
	{
		public PropertyPlayerXP(){}

		private int _level;
		private int _xpNeeded;

		private int _diamondReward;
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Required fields: protobuf-net writes them even when zero.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired=true, Name="level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired=true, Name="xpNeeded", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int xpNeeded
		{
			get { return _xpNeeded; }
			set { _xpNeeded = value; }
		}

		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired=true, Name="diamondReward", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int diamondReward
		{
			get { return _diamondReward; }
			set { _diamondReward = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}


}
