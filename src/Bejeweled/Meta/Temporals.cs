using System;
using System.Collections.Generic;
using Bejeweled.Content;

namespace Bejeweled.Meta
{
	/// <summary>
	/// Keep track of things that can expire.  The profile is told
	/// when data changes.
	/// </summary>
	public class Temporals : IPlayerTemporals
	{
		
		/// <summary>
		/// This is the owning profile.  It has to be an active profile,
		/// as opposed to one from a save game.
		/// </summary>
		BasicPlayerProfile Owner;

		public event TemporalActivationDelegate OnTemporalActivated;

		public event TemporalActivationDelegate OnTemporalExpired;

	
		public Temporals(IHeartbeatProvider heartbeatProvider, BasicPlayerProfile owner)
		{
			Owner = owner;
			heartbeatProvider.OnHeartbeatPerSecond += HeartbeatPerSecond;
		}


		/// <summary>
		/// Return if an item is active
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public bool IsActive(ITemporalItem item)
		{
			return TimeRemaining(item) > TimeSpan.Zero; 
		}


		/// <summary>
		/// Extend an item by an amount of time.  If there is not time left
		/// on the item, the time is extended from now.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="moreTime"></param>
		public void ExtendBy(ITemporalItem item, TimeSpan moreTime)
		{
			TimeSpan remaining = TimeRemaining(item);
			DateTime expirationTime = App.Instance.Platform.TimeOfDayClock.CurrentTime + remaining;
			expirationTime += moreTime;
			SetExpirationAbsolute(item, expirationTime);
		}


		/// <summary>
		/// Set the minimum expiration time for an item.  The
		/// item will expire at least this far off.  If it already
		/// expires later than that, nothing happens.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="fromNow"></param>
		public void SetEarliestExpiration(ITemporalItem item, TimeSpan fromNow)
		{
			TimeSpan remaining = TimeRemaining(item);
			if(fromNow > remaining)
			{
				DateTime expirationTime = App.Instance.Platform.TimeOfDayClock.CurrentTime + fromNow;
				SetExpirationAbsolute(item, expirationTime);
			}
		}


		/// <summary>
		/// Set the latest expiration time for an item.  The
		/// item will expire at this time, so if it already
		/// expired earlier than this time, nothing happens.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="fromNow"></param>
		public void SetLatestExpiration(ITemporalItem item, TimeSpan fromNow)
		{
			TimeSpan remaining = TimeRemaining(item);
			if(fromNow < remaining)
			{
				DateTime expirationTime = App.Instance.Platform.TimeOfDayClock.CurrentTime + fromNow;
				SetExpirationAbsolute(item, expirationTime);
			}
		}


		/// <summary>
		/// Set the expiration to an absolute time.
		/// Requires universal time.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="utcTime"></param>
		public void SetExpirationAbsolute(ITemporalItem item, DateTime utcTime)
		{
			bool exists = Owner.ProfileData.TemporalMap.ContainsKey(item.Key());
			Owner.ProfileData.TemporalMap[item.Key()] = utcTime.ToString();
			if((!exists) && OnTemporalActivated != null)
			{
				OnTemporalActivated(item);
			}
			Owner.ProfileData.OnDataChanged();
		}



		/// <summary>
		/// Return the time remaining on an item.  Time remaining could be 0s.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public TimeSpan TimeRemaining(ITemporalItem item)
		{
			TimeSpan retval = TimeSpan.Zero;
			if(Owner.ProfileData.TemporalMap.ContainsKey(item.Key()))
			{
				DateTime now = App.Instance.Platform.TimeOfDayClock.CurrentTime;
				DateTime expires = Owner.ProfileData.TemporalMap.TryGetValueAsDateTime(item.Key(), default(DateTime));
				TimeSpan remaining = expires - now;
				if(remaining > TimeSpan.Zero)
				{
					retval = remaining;
				}
			}
			return retval;
		}



		/// <summary>
		/// Return the expiry time for an item.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public DateTime GetExpiryTime(ITemporalItem item)
		{
			DateTime expires = DateTime.MinValue.ToUniversalTime();
			if(Owner.ProfileData.TemporalMap.ContainsKey(item.Key()))
			{
				expires = Owner.ProfileData.TemporalMap.TryGetValueAsDateTime(item.Key(), default(DateTime));
			}
			return expires;
		}



		/// <summary>
		/// Expire all the items.  This is intended for test purposes.
		/// </summary>
		public void ExpireAll()
		{
			//poison pill in the past
			string expireTimeString = DateTime.MinValue.ToUniversalTime().ToString();

			//get the list of keys; a copy, as we have to modify the dictionary we are iterating
			List<string> keyList = new List<string>(Owner.ProfileData.TemporalMap.Keys);
			foreach(string key in keyList)
			{
				Owner.ProfileData.TemporalMap[key] = expireTimeString;
			}
			Owner.ProfileData.OnDataChanged();
		}


		public void ClearAll()
		{
			//wipe the data
			Owner.ProfileData.TemporalMap.Clear();
			Owner.ProfileData.OnDataChanged();
		}




		ScratchpadList<string> expiredScratchpad = new ScratchpadList<string>(0);
		
		void HeartbeatPerSecond()
		{
			using(ScratchpadList<string> scratch = expiredScratchpad)
			{
				DateTime now = App.Instance.Platform.TimeOfDayClock.CurrentTime;
				//expire temporal items
				foreach(KeyValuePair<string, string> elem in Owner.ProfileData.TemporalMap)
				{
					DateTime expireTime = BejUtil.TryParseStringAsDateTime(elem.Value, now);
					TimeSpan diff = expireTime - now;
					if(diff <= TimeSpan.Zero)
					{
						scratch.Add(elem.Key);
					}
				}

				//remove the expired items
				foreach(string key in scratch)
				{
					Owner.ProfileData.TemporalMap.Remove(key);
					if(OnTemporalExpired != null)
					{
						ITemporalItem item = GenericContentMap<TemporalItems, TemporalItemList, TemporalItem>.FromKey(key);
						if(item != null)
						{
							OnTemporalExpired(item);
						}
					}
				}
			}
		}
    }

}
