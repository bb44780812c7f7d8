// Stand-in for Android's MapFragment (Android.Gms.Maps): a fragment whose map is ready on the next main-loop turn after it is asked for.
namespace Android.Gms.Maps
{
    public class MapFragment : Android.App.Fragment
    {
        private GoogleMap map;

        public static MapFragment NewInstance(GoogleMapOptions options) => new MapFragment();
        public void GetMapAsync(IOnMapReadyCallback callback) => Host.Post(() => callback.OnMapReady(map ??= new GoogleMap()));
    }
}
