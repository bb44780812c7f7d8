// Stand-in for Android's Geofence (Android.Gms.Location): the transition constants, and a built geofence known by its request id.
namespace Android.Gms.Location
{
    public sealed class Geofence : Java.Lang.Object, IGeofence
    {
        public const int GeofenceTransitionEnter = 1;
        public const int GeofenceTransitionExit = 2;
        public const int GeofenceTransitionDwell = 4;

        internal Geofence(string requestId)
        {
            RequestId = requestId;
        }

        public string RequestId { get; }
    }
}
