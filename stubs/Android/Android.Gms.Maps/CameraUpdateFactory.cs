// Stand-in for Android's CameraUpdateFactory (Android.Gms.Maps): makes camera moves.
using Android.Gms.Maps.Model;

namespace Android.Gms.Maps
{
    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate();
    }
}
