/*
 * Global tuning values read and written with protobuf-net as one message of fourteen required
 * floats under tags 1 to 14. Every value, counts and costs included, is a float, so callers that
 * need whole numbers must convert: a jewel_slot_num of 4.0 cast to int gives 4, while a stored 3.9
 * would truncate to 3. Unknown tags are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PB
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"PropertyGlobal")]
  public class PropertyGlobal : IExtensible
  {
		public PropertyGlobal() {}
		
		/// <summary>
		/// FixedSize writes each float as four bytes, and IsRequired writes even zeros, so the
		/// fourteen fields always take the same space: a one-byte key plus four bytes each, 70
		/// bytes before any extension data.
		/// </summary>
		private float _jewel_slot_num;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"jewel_slot_num", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float jewel_slot_num
		{
			get { return _jewel_slot_num; }
			set { _jewel_slot_num = value; }
		}
		private float _jewel_slot_5_gems;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"jewel_slot_5_gems", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float jewel_slot_5_gems
		{
			get { return _jewel_slot_5_gems; }
			set { _jewel_slot_5_gems = value; }
		}
		private float _cost_gold_6_star_evolve;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cost_gold_6_star_evolve", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float cost_gold_6_star_evolve
		{
			get { return _cost_gold_6_star_evolve; }
			set { _cost_gold_6_star_evolve = value; }
		}
		private float _cost_gold_6_star_slot;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"cost_gold_6_star_slot", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float cost_gold_6_star_slot
		{
			get { return _cost_gold_6_star_slot; }
			set { _cost_gold_6_star_slot = value; }
		}
		private float _daily_free_box;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"daily_free_box", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float daily_free_box
		{
			get { return _daily_free_box; }
			set { _daily_free_box = value; }
		}
		/// <summary>
		/// rage_meter_max and the two rage_meter add values under tags 7 and 8 are separate fields;
		/// this class does not relate or clamp them.
		/// </summary>
		private float _rage_meter_max;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"rage_meter_max", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float rage_meter_max
		{
			get { return _rage_meter_max; }
			set { _rage_meter_max = value; }
		}
		private float _rage_meter_attack_add;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"rage_meter_attack_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float rage_meter_attack_add
		{
			get { return _rage_meter_attack_add; }
			set { _rage_meter_attack_add = value; }
		}
		/// <summary>
		/// Tag 8 is what the binary form depends on; the Name string matches the property and is
		/// not read from the data.
		/// </summary>
		private float _rage_meter_lose10percent_hp_add;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"rage_meter_lose10percent_hp_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float rage_meter_lose10percent_hp_add
		{
			get { return _rage_meter_lose10percent_hp_add; }
			set { _rage_meter_lose10percent_hp_add = value; }
		}
		private float _gems_monster_lvl_30;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"gems_monster_lvl_30", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float gems_monster_lvl_30
		{
			get { return _gems_monster_lvl_30; }
			set { _gems_monster_lvl_30 = value; }
		}
		private float _gems_monster_lvl_30_repeat;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"gems_monster_lvl_30_repeat", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float gems_monster_lvl_30_repeat
		{
			get { return _gems_monster_lvl_30_repeat; }
			set { _gems_monster_lvl_30_repeat = value; }
		}
		private float _honor_win_pvp;
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"honor_win_pvp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float honor_win_pvp
		{
			get { return _honor_win_pvp; }
			set { _honor_win_pvp = value; }
		}
		/// <summary>
		/// Stored data depends on tag 12, so the property and its Name string can change without
		/// affecting reading, while the tag cannot.
		/// </summary>
		private float _hornor_lose_pvp;
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"hornor_lose_pvp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float hornor_lose_pvp
		{
			get { return _hornor_lose_pvp; }
			set { _hornor_lose_pvp = value; }
		}
		/// <summary>
		/// New fields need an unused tag; 15 is the last that still fits a one-byte key, since keys
		/// from tag 16 on take two bytes.
		/// </summary>
		private float _fuse_box_4_3t;
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"fuse_box_4_3t", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float fuse_box_4_3t
		{
			get { return _fuse_box_4_3t; }
			set { _fuse_box_4_3t = value; }
		}
		private float _fuse_box_5_3t;
		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"fuse_box_5_3t", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float fuse_box_5_3t
		{
			get { return _fuse_box_5_3t; }
			set { _fuse_box_5_3t = value; }
		}
		/// <summary>
		/// Stays null unless the serializer meets tags beyond 14 or asks for it to be made, so a
		/// message with only known fields carries no extra object.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
