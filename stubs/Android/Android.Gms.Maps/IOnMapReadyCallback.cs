// Stand-in for Android's IOnMapReadyCallback (Android.Gms.Maps): told when a map is ready.
namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback
    {
        void OnMapReady(GoogleMap googleMap);
    }
}
