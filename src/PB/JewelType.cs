/*
 * Jewel kinds as a protobuf enum; wire and C# values match, so ATTACK is the default.
 */
namespace PB
{
	/// <summary>
	/// Values of PropertyJewel.type.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"JewelType")]
	public enum JewelType
	{
		[global::ProtoBuf.ProtoEnum(Name=@"ATTACK", Value=0)]
		ATTACK = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"DEFENSE", Value=1)]
		DEFENSE = 1
	}
}
