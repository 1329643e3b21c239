/*
 * A lazily created singleton subscribes to the Facebook manager when first used, fetching request
 * data each time social data loads, or at once if it has already loaded. Each batch replaces both
 * lists, sorts each request by the prefix of its data string, then raises OnDataLoaded. The
 * getters return the live lists, so callers see later reloads.
 */
using System;
using System.Collections.Generic;
using Lanronix.Facebook;

namespace Bejeweled
{
	/// <summary>
	/// The Facebook requests sent to the player, loaded once the player's Facebook data has loaded:
	/// gifts, and requests (asks). A request's data begins with its RequestType.
	/// </summary>
	public class FacebookRequestManager
	{
		static FacebookRequestManager _instance;

		public static FacebookRequestManager instance
		{
			get { return _instance ?? (_instance = new FacebookRequestManager()); }
		}

		public event Action OnDataLoaded;

		readonly List<AppRequestData> gifts = new List<AppRequestData>();
		readonly List<AppRequestData> requests = new List<AppRequestData>();

		FacebookRequestManager()
		{
			ISocial facebook = SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook);
			facebook.OnSocialNetworkDataLoaded += network => facebook.GetRequestData();
			facebook.OnSocialNetworkAppRequestDataLoaded += HandleRequestData;
			if (facebook.IsDataLoaded())
			{
				facebook.GetRequestData();
			}
		}

		void HandleRequestData(SocialNetwork network, AppRequestData[] data)
		{
			gifts.Clear();
			requests.Clear();
			// A null batch is read as empty, so both lists end up cleared and OnDataLoaded still
			// fires.
			foreach (AppRequestData request in data ?? new AppRequestData[0])
			{
				// The gift prefix is tested first; data matching neither prefix, or null data,
				// goes to neither list.
				string type = request.data ?? string.Empty;
				if (type.StartsWith(RequestType.Gift.ToString())) gifts.Add(request);
				else if (type.StartsWith(RequestType.Ask.ToString())) requests.Add(request);
			}
			if (OnDataLoaded != null)
			{
				OnDataLoaded();
			}
		}

		public List<AppRequestData> GetAllPendingGifts()
		{
			return gifts;
		}

		public List<AppRequestData> GetAllPendingRequests()
		{
			return requests;
		}
	}
}
