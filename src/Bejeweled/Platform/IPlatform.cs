/*
 * Groups the device, the time-of-day clock and local notifications behind one read-only access
 * point.
 */
namespace Bejeweled.Platform
{
	public interface IPlatform
	{
		HardwareDevice HardwareDevice { get; }
		ITimeOfDayClock TimeOfDayClock { get; }
		ILocalNotifications LocalNotifications { get; }
	}
}
