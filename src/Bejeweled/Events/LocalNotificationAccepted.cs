/*
 * An event giving a local notification's category and a cold-start flag.
 */
namespace Bejeweled.Events
{
	public class LocalNotificationAccepted
	{
		public string category;
		public bool coldStart;
	}
}
