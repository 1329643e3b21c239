/*
 * Stand-in for the device's local notifications: this desktop has no notification centre, so what
 * is scheduled is kept (and cancelled) here and never shown; no notification is ever received, and
 * no quiet hours move a fire date.
 */
using System;
using System.Collections.Generic;

namespace Bejeweled.Platform
{
	public class LocalNotifications : ILocalNotifications
	{
		private readonly List<OSNotification> Scheduled = new List<OSNotification>();

		public event OnLocalNotificationEvent OnLocalNotificationReceived;

		public void ScheduleLocalNotification(OSNotification notification) { Scheduled.Add(notification); }

		public void CreateNotificationChannel(string channelId, string description) { }

		public void CancelAllLocalNotifications() { Scheduled.Clear(); }

		public void CancelLocalNotificationCategory(int numericCategory) { Scheduled.RemoveAll(n => n.category == numericCategory); }

		public void CancleLocalNotification(int uid) { Scheduled.RemoveAll(n => n.uid == uid); }

		public void CancelLocalNotification(OSNotification notification) { CancleLocalNotification(notification.uid); }

		public void ClearReceivedNotifications() { }

		public int GetScheduledLocalNotificationCount() { return Scheduled.Count; }

		public List<OSNotification> GetAllScheduledLocalNotifications() { return new List<OSNotification>(Scheduled); }

		public DateTime GetTimeAdjustedForBlackout(DateTime original) { return original; }
	}
}
