// Stand-in for Android's widget enums (Android.Widget): the members the app names, with Android's values.
namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }
}
