using System;

namespace Bejeweled
{
	/// <summary>
	/// A request (an ask or a gift) that another player sent through the social network.
	/// </summary>
	public struct AppRequestData
	{
		public string requestId;
		public string data;
		public DateTime sentTime;
		public string from;
		public string networkId;
		public string objectID;
	}
}
