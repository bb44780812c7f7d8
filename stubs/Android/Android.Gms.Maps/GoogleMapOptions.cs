// Stand-in for Android's GoogleMapOptions (Android.Gms.Maps): options for a map that draws nothing, so they are not kept.
namespace Android.Gms.Maps
{
    public sealed class GoogleMapOptions : Java.Lang.Object
    {
        public GoogleMapOptions InvokeCompassEnabled(bool enabled) => this;
        public GoogleMapOptions InvokeMapType(int mapType) => this;
        public GoogleMapOptions InvokeZoomControlsEnabled(bool enabled) => this;
    }
}
