public static class UtilString
{
	/// <summary>
	/// The value, or the default when the value is null or empty.
	/// </summary>
	public static string getOrDefault(string value, string defaultValue)
	{
		return string.IsNullOrEmpty(value) ? defaultValue : value;
	}
}
