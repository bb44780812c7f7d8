// Stand-in for Android's AlarmType (Android.App): the clock an alarm is set on.
namespace Android.App
{
    public enum AlarmType
    {
        Rtc = 1,
        ElapsedRealtime = 3
    }
}
