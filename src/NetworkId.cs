/// <summary>
/// Network identifiers with explicit values; unknown is the zero default, and caldalio stands apart
/// at 100.
/// </summary>
public enum NetworkId
{
	unknown = 0,
	local = 1,
	googlePlus = 2,
	gameCenter = 3,
	facebook = 4,


	caldalio = 100,
}
