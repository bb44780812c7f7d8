// Stand-in for Android's GeofenceBuilder (Android.Gms.Location): keeps the request id for the geofences it builds; the area and transitions are not watched (no location fix is ever delivered).
namespace Android.Gms.Location
{
    public class GeofenceBuilder : Java.Lang.Object
    {
        private string requestId;

        public GeofenceBuilder SetCircularRegion(double latitude, double longitude, float radius) => this;
        public GeofenceBuilder SetExpirationDuration(long durationMillis) => this;
        public GeofenceBuilder SetTransitionTypes(int transitionTypes) => this;

        public GeofenceBuilder SetRequestId(string requestId)
        {
            this.requestId = requestId;
            return this;
        }

        public IGeofence Build() => new Geofence(requestId);
    }
}
