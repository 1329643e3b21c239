using System.Collections.Generic;

namespace Bejeweled.Events
{
	// A promo deep link opened the game: its promo and its other parameters.
	public class PromoDeepLink
	{
		public string promo;
		public Dictionary<string, object> args;
	}
}
