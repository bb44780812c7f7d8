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
            // The constant Notification is "notification", which is also the name of the system
            // notification service.
            var notificationManager = (NotificationManager)context.GetSystemService(Notification);

            var notification = (Android.App.Notification)intent.GetParcelableExtra(Notification);
            // If no id extra is present, 0 is used.
            int id = intent.GetIntExtra(NotificationId, 0);
            notificationManager.Notify(id, notification);
        }
    }
}
