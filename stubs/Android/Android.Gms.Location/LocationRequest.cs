// Stand-in for Android's LocationRequest (Android.Gms.Location): how often and how exactly to locate; no fix is delivered here, so the settings are not kept.
namespace Android.Gms.Location
{
    public class LocationRequest : Java.Lang.Object
    {
        public const int PriorityHighAccuracy = 100;

        public static LocationRequest Create() => new LocationRequest();
        public LocationRequest SetPriority(int priority) => this;
        public LocationRequest SetInterval(long millis) => this;
        public LocationRequest SetFastestInterval(long millis) => this;
    }
}
