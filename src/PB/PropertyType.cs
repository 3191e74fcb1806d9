namespace PB
{
	/// <summary>
	/// Resource item ids (see IDToType).
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"PropertyType")]
	public enum PropertyType
	{
		[global::ProtoBuf.ProtoEnum(Name=@"ENERGY", Value=1)]
		ENERGY = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"GOLD", Value=2)]
		GOLD = 2
	}
}
