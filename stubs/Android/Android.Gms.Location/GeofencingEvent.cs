// Stand-in for Android's GeofencingEvent (Android.Gms.Location): read from an intent; no geofence data is ever sent, so it tells of no transition.
using System.Collections.Generic;
using Android.Content;

namespace Android.Gms.Location
{
    public class GeofencingEvent : Java.Lang.Object
    {
        public bool HasError => false;
        public int GeofenceTransition => -1;
        public IList<IGeofence> TriggeringGeofences { get; } = new List<IGeofence>();

        public static GeofencingEvent FromIntent(Intent intent) => intent == null ? null : new GeofencingEvent();
    }
}
