// Stand-in for Android's LocationManager (Android.Locations): location providers are switched on, but no fix ever arrives.
namespace Android.Locations
{
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";

        internal LocationManager() { }

        public virtual bool IsProviderEnabled(string provider) => true;
    }
}
