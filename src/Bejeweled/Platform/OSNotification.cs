/*
 * Carries the fields of one OS-level notification: identity and category, alert text, badge count,
 * fire time, action, sound, time zone and extra key-value data.
 */
using System;

namespace Bejeweled.Platform
{

    public struct OSNotification
    {
        public int uid;
        public int category;

        public string alertTitle;
        public string alertBody;
        public string alertTicker;
        public string alertLaunchImage;

        public int applicationIconBadgeNumber;

        public DateTime fireDate;

        public bool hasAction;
        public string alertAction;

        public string soundName;

        public string timeZone;

        /// <summary>
        /// In a default-constructed struct this is null, like every other reference field, until it
        /// is assigned.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> userInfo;
    }
}
