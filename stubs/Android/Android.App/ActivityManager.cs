// Stand-in for Android's ActivityManager (Android.App): tells how important this app's process is; it is in the foreground while one of its activities is on screen.
namespace Android.App
{
    public class ActivityManager : Java.Lang.Object
    {
        public static void GetMyMemoryState(RunningAppProcessInfo outState) =>
            outState.Importance = Host.TopActivity != null ? Importance.Foreground : Importance.Background;

        public class RunningAppProcessInfo : Java.Lang.Object
        {
            public Importance Importance { get; set; }
        }
    }
}
