// Stand-in for Android's ScreenOrientation (Android.Content.PM): requested orientation of an activity.
namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Portrait = 1
    }
}
