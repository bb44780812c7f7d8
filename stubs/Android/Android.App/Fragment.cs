// Stand-in for Android's Fragment (Android.App): a part of an activity's screen.
namespace Android.App
{
    public class Fragment : Java.Lang.Object
    {
    }
}
