/*
 * Handler that receives the OSNotification tied to a local notification event.
 */
namespace Bejeweled.Platform
{
    public delegate void OnLocalNotificationEvent(OSNotification notifData);
}
