/*
 * Platform local-notification service. It schedules OSNotification entries and cancels them
 * singly, by category or all at once, creates channels, lists or counts what is scheduled, clears
 * received notifications, and raises an event when one is received.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.Platform {
    public interface ILocalNotifications
    {
        event OnLocalNotificationEvent OnLocalNotificationReceived;
        void ScheduleLocalNotification(OSNotification notification);
        void CreateNotificationChannel(string channelId, string description);
        void CancelAllLocalNotifications();
        void CancelLocalNotificationCategory(int numericCategory);
        void CancleLocalNotification(int uid);
        void CancelLocalNotification(OSNotification notification);
        void ClearReceivedNotifications();
        int GetScheduledLocalNotificationCount();
        List<OSNotification> GetAllScheduledLocalNotifications();
        DateTime GetTimeAdjustedForBlackout(DateTime original);
    }
}
