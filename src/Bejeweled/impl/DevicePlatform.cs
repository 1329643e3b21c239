using Bejeweled.Platform;

namespace Bejeweled.impl
{
	// The platform the game runs on: this machine's device, clock and local notifications.
	public class DevicePlatform : IPlatform
	{
		public HardwareDevice HardwareDevice { get; } = new HardwareDevice();
		public ITimeOfDayClock TimeOfDayClock { get; } = new TimeOfDayClock();
		public ILocalNotifications LocalNotifications { get; } = new LocalNotifications();
	}
}
