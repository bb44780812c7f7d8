using Android.App;
using Android.Content;

namespace Oblalin.SmartApp.View.Droid.Services
{
    [BroadcastReceiver(Enabled = true)]
    public class NotificationPublisher : BroadcastReceiver
    {
        public const string NotificationId = "notification-id";
        public const string Notification = "notification";

        public override void OnReceive(Context context, Intent intent)
        { 
            // The system notification service is named "notification", the same string as the
            // Notification extra key, but the two are unrelated.
            var notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);

            var notification = (Android.App.Notification)intent.GetParcelableExtra(Notification);
            // If no id extra is present, 0 is used.
            int id = intent.GetIntExtra(NotificationId, 0);
            notificationManager.Notify(id, notification);
        }
    }
}
