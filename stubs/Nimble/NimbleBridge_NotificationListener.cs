// Stand-in for the Nimble SDK's Unity bridge: a listener for the SDK's notifications, with the call
// that receives them.
public class NimbleBridge_NotificationListener
{
	internal readonly NotificationCallback Callback;

	public NimbleBridge_NotificationListener(NotificationCallback callback)
	{
		Callback = callback;
	}
}
