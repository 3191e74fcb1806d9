public static class GameEventList
{
	public const int StartHasHomeState = 11;
	/// <summary>The first visit to the home scene in a run (CaldalioAnalytics records a login).</summary>
	public const int FirstHomeLogin = 12;
}
