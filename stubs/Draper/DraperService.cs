// Stand-in for the Draper ad service, that the game's Draper client asks which ad a placement shows.
// It cannot be reached here, so no placement is ever filled: each one gets the null ad ("type": "null").
using System.Collections;

namespace LanroNix.DraperClient
{
	public static class DraperService
	{
		// The payload of the ad for a placement; its "type" names the provider that makes the ad.
		public static Hashtable GetPlacement(string placement)
		{
			return new Hashtable { { "type", NullAdProvider.Instance.AdType }, { "placement", placement } };
		}
	}
}
