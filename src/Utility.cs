/*
 * Gives the current UTC time as whole seconds since 1970-01-01.
 */
using System;

public static class Utility
{
	public static long ClientSecondsSince1970()
	{
		return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
	}
}
