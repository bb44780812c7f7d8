// Stand-in for Android's CameraUpdate (Android.Gms.Maps): a camera move for a map that draws nothing.
namespace Android.Gms.Maps
{
    public sealed class CameraUpdate : Java.Lang.Object { }
}
