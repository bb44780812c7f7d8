// Stand-in for Android's NotificationManager (Android.App): accepts notifications; none are shown.
namespace Android.App
{
    public class NotificationManager : Java.Lang.Object
    {
        internal NotificationManager() { }

        public virtual void Notify(int id, Notification notification) { }

        public virtual void CancelAll() { }
    }
}
