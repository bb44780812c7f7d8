// Stand-in for Android's GeofencingRequest (Android.Gms.Location): geofences to watch; never triggered here.
namespace Android.Gms.Location
{
    public class GeofencingRequest : Java.Lang.Object
    {
        public const int InitialTriggerEnter = 1;

        public class Builder : Java.Lang.Object
        {
            public Builder SetInitialTrigger(int initialTrigger) => this;
            public Builder AddGeofence(IGeofence geofence) => this;
            public GeofencingRequest Build() => new GeofencingRequest();
        }
    }
}
