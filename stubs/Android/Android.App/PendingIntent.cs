// Stand-in for Android's PendingIntent (Android.App): a token for an intent to be sent later (never sent here).
using Android.Content;

namespace Android.App
{
    public sealed class PendingIntent : Java.Lang.Object
    {
        private PendingIntent() { }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent();

        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent();

        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent();
    }
}
