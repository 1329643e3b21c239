/*
 * The time of day from this machine's clock, in UTC, and the conversions to and from unix seconds
 * that saved dates use.
 */
using System;

namespace Bejeweled.Platform
{
	public class TimeOfDayClock : ITimeOfDayClock
	{
		public DateTime CurrentTime { get { return DateTime.UtcNow; } }

		public static DateTime FromUnixTime(long unixTime)
		{
			return DateTimeOffset.FromUnixTimeSeconds(unixTime).UtcDateTime;
		}

		public static long ToUnixTime(DateTime time)
		{
			return new DateTimeOffset(time.ToUniversalTime()).ToUnixTimeSeconds();
		}
	}
}
