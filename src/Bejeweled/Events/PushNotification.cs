/*
 * An event giving a push notification's category and a cold-start flag.
 */
namespace Bejeweled.Events
{
	public class PushNotification
	{
		public string category;
		public bool coldStart;
	}
}
