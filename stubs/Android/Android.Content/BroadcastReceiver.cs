// Stand-in for Android's BroadcastReceiver (Android.Content): receives broadcast intents.
namespace Android.Content
{
    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }
}
