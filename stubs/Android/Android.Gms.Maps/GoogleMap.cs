// Stand-in for Android's GoogleMap (Android.Gms.Maps): takes markers, camera moves and settings and draws nothing.
using Android.Gms.Maps.Model;

namespace Android.Gms.Maps
{
    public sealed class GoogleMap : Java.Lang.Object
    {
        internal GoogleMap() { }

        public UiSettings UiSettings { get; } = new UiSettings();
        public bool MyLocationEnabled { get; set; }
        public int MapType { get; set; }

        public Marker AddMarker(MarkerOptions options) => new Marker();
        public void AnimateCamera(CameraUpdate update) { }
    }
}
