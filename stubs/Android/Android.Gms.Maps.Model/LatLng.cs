// Stand-in for Android's LatLng (Android.Gms.Maps.Model): a position on a map that draws nothing, so it is not kept.
namespace Android.Gms.Maps.Model
{
    public sealed class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude) { }
    }
}
