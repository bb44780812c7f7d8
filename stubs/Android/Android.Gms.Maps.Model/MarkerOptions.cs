// Stand-in for Android's MarkerOptions (Android.Gms.Maps.Model): where a marker goes on a map that draws nothing, so it is not kept.
namespace Android.Gms.Maps.Model
{
    public sealed class MarkerOptions : Java.Lang.Object
    {
        public MarkerOptions SetPosition(LatLng latlng) => this;
    }
}
