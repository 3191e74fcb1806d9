using System;

/// <summary>
/// Date and time helpers. Times are milliseconds since 1970-01-01 UTC.
/// </summary>
public static class UtilDateTime
{
	private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	public static long time(DateTime dateTime)
	{
		return (long)(dateTime.ToUniversalTime() - Epoch).TotalMilliseconds;
	}

	public static DateTime ConvertFromUnixTimestamp(ulong milliseconds)
	{
		return Epoch.AddMilliseconds(milliseconds);
	}

	public static DateTime ConvertFromUnixTimestamp(long milliseconds)
	{
		return Epoch.AddMilliseconds(milliseconds);
	}

	/// <summary>
	/// Day of the week from 1 (Monday) to 7 (Sunday).
	/// </summary>
	public static int dayWeek(DateTime dateTime)
	{
		return dateTime.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)dateTime.DayOfWeek;
	}

	/// <summary>
	/// Seconds as hh:mm:ss, e.g. 3725 gives "01:02:05".
	/// </summary>
	public static string convertSToString(int seconds)
	{
		if (seconds < 0)
		{
			seconds = 0;
		}
		return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds / 60 % 60, seconds % 60);
	}

	/// <summary>
	/// Seconds with whole days in front, e.g. 90061 gives "1d 01:01:01".
	/// </summary>
	public static string convertSecond(int seconds)
	{
		if (seconds < 86400)
		{
			return convertSToString(seconds);
		}
		return (seconds / 86400) + "d " + convertSToString(seconds % 86400);
	}
}
