/*
 * Tracks time-limited items: extending them, setting the earliest, latest or absolute expiry, and
 * querying remaining time, expiry time and active state. It also raises activation and expiry
 * events.
 */
using System;
using Bejeweled.Persistence;
using Bejeweled.Content;

namespace Bejeweled
{
	public interface IPlayerTemporals
	{
		event TemporalActivationDelegate OnTemporalActivated;
		event TemporalActivationDelegate OnTemporalExpired;
		void ExtendBy (ITemporalItem item, TimeSpan moreTime);
		void SetEarliestExpiration (ITemporalItem item, TimeSpan fromNow);
		void SetLatestExpiration (ITemporalItem item, TimeSpan fromNow);
		/// <summary>
		/// This setter takes a DateTime named utcTime, while the other setters take a TimeSpan
		/// measured from now.
		/// </summary>
		void SetExpirationAbsolute (ITemporalItem item, DateTime utcTime);
		TimeSpan TimeRemaining (ITemporalItem item);
		DateTime GetExpiryTime (ITemporalItem item);
		bool IsActive (ITemporalItem item);
	}
}
