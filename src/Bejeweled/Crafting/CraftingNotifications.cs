/*
 * Keeps the device's scheduled crafting reminders in step with the crafting stations by reacting
 * to lab events. Every event first cancels both crafting reminder categories, so reminders are
 * rebuilt from scratch rather than patched. Start, finish and redeem then reschedule reminders for
 * every qualifying lab, not just the lab that raised the event. A hurry-redeem flag in local player
 * settings can suppress one rebuild.
 */
using UnityEngine;
using System.Collections.Generic;
using Bejeweled.Content;
using Bejeweled.Platform;


namespace Bejeweled.Crafting
{
    public class CraftingNotifications
    {
        public const string CRAFTING_NOTIFICATION_TYPE = "Crafting";

        private ICraftLabs CraftLabs;

        /// <summary>
        /// Start and finish share one handler, so both lead to the same cancel-and-rebuild path.
        /// </summary>
        public CraftingNotifications(ICraftLabs craftLabs)
        {	
            CraftLabs = craftLabs;
            CraftLabs.OnCraftRedeemed += OnCraftRedeemed;
            CraftLabs.OnCraftFinished += OnCraftChanged;
            CraftLabs.OnCraftStarted += OnCraftChanged;
        }

        /// <summary>
        /// Classifies by category alone, matching either the ready or the re-engage category; the
        /// userInfo type is not checked.
        /// </summary>
        public static bool IsCraftingNotification(OSNotification notification)
        {
            return (notification.category == NotificationCategories.Crafting.ID_Number || notification.category == NotificationCategories.CraftingReEngage.ID_Number);
        }

        public void OnCraftRedeemed(ICraftLab lab, RecipeDescription recipe)
        {		
            DeleteAllCraftingLocalNotifications();
            CreateCraftingLocalNotifications();
        }

        public void OnCraftChanged(ICraftLab lab, RecipeDescription recipe)
        {
            DeleteAllCraftingLocalNotifications();
        
            // A set flag skips exactly one rebuild and is reset, so the next start or finish
            // schedules again; old reminders are already cancelled either way.
            if(!LocalPlayerSettings.GetRedeemedFromHurry())
            {	
                CreateCraftingLocalNotifications();
            }
            else
            {	
                LocalPlayerSettings.SetRedeemedFromHurry(false);
            }
        }

        void DeleteAllCraftingLocalNotifications()
        {	
            ILocalNotifications notifications = App.Instance.Platform.LocalNotifications;
            notifications.CancelLocalNotificationCategory(NotificationCategories.Crafting.ID_Number);
            notifications.CancelLocalNotificationCategory(NotificationCategories.CraftingReEngage.ID_Number);
        }

        void CreateCraftingLocalNotifications()
        {
            // With the player's crafting-note setting off, nothing is scheduled, but the cancel
            // has already run, so existing reminders are still removed.
            if (!App.LocalPlayer.Profile.GetCraftingNote()) return;
		
            for (int i = 0; i < CraftLabs.UnlockedLabCount(); i++)
            {
                ICraftLab craftLab = CraftLabs.GetLab(i);

                if (craftLab.IsBusy())
                {
                    // A busy lab with zero or negative time left gets neither reminder, not even
                    // the re-engage one.
                    if (craftLab.TimeRemaining().TotalSeconds > 0)
                        BuildNotificationForLab(craftLab);
                }
            }
        }

        void BuildNotificationForLab(ICraftLab lab)
        {
            ILocalNotifications notifications = App.Instance.Platform.LocalNotifications;
            OSNotification notification = new OSNotification();
            OSNotification reengageNotification = new OSNotification();

            // Example: a job started 10:00 local that takes 2 hours fires at 12:00; the
            // re-engage one fires at 10:00 three days later, whatever the remaining time.
            notification.fireDate = lab.TimeStarted().ToLocalTime().Add(lab.TimeTotal());
            reengageNotification.fireDate = lab.TimeStarted().ToLocalTime().AddDays(3);

            // Both counts are read before either reminder is scheduled, so with 2 already
            // scheduled both get badge 3.
            notification.applicationIconBadgeNumber = notifications.GetScheduledLocalNotificationCount() + 1;
            reengageNotification.applicationIconBadgeNumber = notifications.GetScheduledLocalNotificationCount() + 1;

            notification.category = NotificationCategories.Crafting.ID_Number;
            reengageNotification.category = NotificationCategories.CraftingReEngage.ID_Number;

            Dictionary<string, string> replace = new Dictionary<string, string>();
            ILocalizer localizer = App.Localizer;

            // The generic name stays when the lab has no current recipe or the recipe has no
            // output item.
            string itemName = localizer.GetLocalizedString("NotificationGenericItemName", null);
            RecipeDescription recipe = lab.CurrentRecipe();
            if (recipe != null)
            {
                InventoryItem item = recipe.Output;
                if (item != null)
                {
                    itemName = item.NameSingular();
                }
            }
            replace.Add("{ITEM_NAME}", itemName);

            string body = localizer.GetLocalizedString("CraftingNotificationBodyImmediate", replace);
            string reengageBody = localizer.GetLocalizedString("CraftingNotificationBodyRetention", replace);
            notification.alertBody = body;
            notification.alertTitle = localizer.GetLocalizedString("LocalNotesTitle", null);
            notification.alertTicker = body;

            reengageNotification.alertBody  = reengageBody;
            reengageNotification.alertTitle = localizer.GetLocalizedString("LocalNotesTitle", null);
            reengageNotification.alertTicker = reengageBody;

            notification.alertAction = localizer.GetLocalizedString("LocalNotesAction", null);
            reengageNotification.alertAction = localizer.GetLocalizedString("LocalNotesAction", null);

            // One dictionary instance is shared by both reminders.
            Dictionary<string, string> userInfo = new Dictionary<string, string>();
            userInfo["type"] = CRAFTING_NOTIFICATION_TYPE;
            notification.userInfo = userInfo;
            reengageNotification.userInfo = userInfo;

            notifications.ScheduleLocalNotification(notification);
            notifications.ScheduleLocalNotification(reengageNotification);
        }
    }
}
