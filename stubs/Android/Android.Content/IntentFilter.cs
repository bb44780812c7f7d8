// Stand-in for Android's IntentFilter (Android.Content): the action a broadcast receiver listens for.
namespace Android.Content
{
    public class IntentFilter : Java.Lang.Object
    {
        public IntentFilter(string action) { }
    }
}
