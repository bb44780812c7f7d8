// Stand-in for Android's GoogleAnalytics (Android.Gms.Analytics): one instance that hands out trackers.
using Android.Content;

namespace Android.Gms.Analytics
{
    public sealed class GoogleAnalytics : Java.Lang.Object
    {
        private static readonly GoogleAnalytics Instance = new GoogleAnalytics();

        private GoogleAnalytics() { }
        public static GoogleAnalytics GetInstance(Context context) => Instance;
        public Tracker NewTracker(string trackingId) => new Tracker();
    }
}
