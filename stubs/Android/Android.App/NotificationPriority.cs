// Stand-in for Android's NotificationPriority (Android.App): how prominent a notification is.
namespace Android.App
{
    public enum NotificationPriority
    {
        Max = 2
    }
}
