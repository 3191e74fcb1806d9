public enum EventTypeID
{
	/// <summary>The player (or auto battle) tapped a group of colour blocks; the param is the group size.</summary>
	CLICK_COLOR_BLOCK = 10004,
}
