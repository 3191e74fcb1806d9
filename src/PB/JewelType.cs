namespace PB
{
	/// <summary>
	/// Values of PropertyJewel.type.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"JewelType")]
	public enum JewelType
	{
		[global::ProtoBuf.ProtoEnum(Name=@"ATTACK", Value=1)]
		ATTACK = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"DEFENSE", Value=2)]
		DEFENSE = 2
	}
}
