// Stand-in for Android's Importance (Android.App): how important a process is to the user.
namespace Android.App
{
    public enum Importance
    {
        Foreground = 100,
        Background = 400
    }
}
