// Stand-in for Android's AlarmManager (Android.App): accepts alarms; none go off here.
namespace Android.App
{
    public class AlarmManager : Java.Lang.Object
    {
        internal AlarmManager() { }

        public virtual void Set(AlarmType type, long triggerAtMillis, PendingIntent operation) { }

        public virtual void Cancel(PendingIntent operation) { }
    }
}
