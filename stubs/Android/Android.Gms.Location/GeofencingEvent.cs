// Stand-in for Android's GeofencingEvent (Android.Gms.Location): read from the extras that Play services put in the intent it sends (the transition and the triggering geofences' request ids); no error is ever told.
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android.Gms.Location
{
    public class GeofencingEvent : Java.Lang.Object
    {
        private const string TransitionExtra = "com.google.android.location.intent.extra.transition";
        private const string GeofencesExtra = "com.google.android.location.intent.extra.geofence_list";

        public bool HasError => false;
        public int GeofenceTransition { get; private set; }
        public IList<IGeofence> TriggeringGeofences { get; private set; }

        public static GeofencingEvent FromIntent(Intent intent) => intent == null ? null : new GeofencingEvent
        {
            GeofenceTransition = intent.GetIntExtra(TransitionExtra, -1),
            TriggeringGeofences = (intent.GetStringArrayExtra(GeofencesExtra) ?? new string[0]).Select(id => (IGeofence)new Geofence(id)).ToList()
        };
    }
}
