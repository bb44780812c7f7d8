/*
 * Presents a notification either as an immediate toast or as a system notification delivered later
 * through the alarm service. When the alert flag is set and the app process is in the foreground,
 * only the description is toasted. Otherwise a platform notification is built, wrapped in a
 * broadcast intent for NotificationPublisher, and handed to AlarmManager as a pending intent.
 * Every scheduled pending intent is kept in a list, so ClearAllLocalNotifications can cancel
 * alarms that have not fired yet and then remove all notifications already shown.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Oblalin.SmartApp.Core.Services.Notifications;
using Notification = Oblalin.SmartApp.Core.Services.Notifications.Notification;

namespace Oblalin.SmartApp.View.Droid.Services
{
    public class AndroidNotificationHelper : INotificationHelper
    {
        /// <summary>
        /// Holds the pending intents of scheduled alarms. Its count also sets the next id, so ids
        /// restart at 1 after ClearAllLocalNotifications empties it.
        /// </summary>
        private readonly List<PendingIntent> scheduledIntents = new List<PendingIntent>();

        public void ScheduleNotification(Notification notificationContent, bool showAlertIfApplicationIsActive = true, 
            DateTime? fireDate = null, String refereceId=null)
        { 
            if (showAlertIfApplicationIsActive && isApplicationActive())
            {
                Toast.MakeText(Android.App.Application.Context, notificationContent.Description, ToastLength.Long)
                    .Show();
            }
            else
            {
                var notification = getNotification(notificationContent);

                var notificationIntent = new Intent(Android.App.Application.Context, typeof(NotificationPublisher));
                // Each pending schedule gets its own request code and notification id, so a
                // later schedule does not replace an earlier one.
                int id = scheduledIntents.Count + 1;
                notificationIntent.PutExtra(NotificationPublisher.NotificationId, id);
                notificationIntent.PutExtra(NotificationPublisher.Notification, notification);
                var pendingIntent = PendingIntent.GetBroadcast(
                    Android.App.Application.Context,
                    id,
                    notificationIntent,
                    PendingIntentFlags.UpdateCurrent);
                scheduledIntents.Add(pendingIntent);

                // A TimeSpan of one tick is 0.0001 ms, which the long cast below turns into 0, so
                // without a fireDate the alarm is due at once.
                var timeSpan = new TimeSpan(1);

                if (fireDate != null)
                {
                    var now = DateTime.Now;
                    // Turns the wall-clock gap into a delay; for example, a fireDate 90 seconds
                    // ahead gives 90000 ms. A fireDate in the past gives a negative delay.
                    timeSpan = ((DateTime) fireDate) - now;
                }

                AlarmManager alarmManager =
                    (AlarmManager) Android.App.Application.Context.GetSystemService(Context.AlarmService);
                // Elapsed-realtime alarms count from boot, so the delay is added to the current
                // time since boot. This alarm type does not wake a sleeping device.
                alarmManager.Set(AlarmType.ElapsedRealtime, SystemClock.ElapsedRealtime() + (long)timeSpan.TotalMilliseconds, pendingIntent);
            }
        }

        public void ClearAllLocalNotifications()
        { 
            var alarmManager = (AlarmManager) Android.App.Application.Context.GetSystemService(Context.AlarmService);
            scheduledIntents.ForEach(alarmManager.Cancel);
            scheduledIntents.Clear();
            ((NotificationManager) Android.App.Application.Context.GetSystemService(Context.NotificationService)).CancelAll();
        }

        private static bool isApplicationActive()
        {
            var processInfo = new ActivityManager.RunningAppProcessInfo();
            ActivityManager.GetMyMemoryState(processInfo);
            return processInfo.Importance == Importance.Foreground;
        }

        private Android.App.Notification getNotification(Notification content)
        {
            var style = new Android.App.Notification.BigTextStyle()
                .SetBigContentTitle("Auralis")
                .BigText(content.Description);

            var builder = new Android.App.Notification.Builder(Android.App.Application.Context)
                .SetContentTitle("Oblalin 5 Smart App")
                .SetContentText(content.Description)
                .SetStyle(style)
                .SetSmallIcon(Resource.Drawable.icon)
                .SetPriority((int)NotificationPriority.Max);

            return builder.Build();
        }
    }
}
