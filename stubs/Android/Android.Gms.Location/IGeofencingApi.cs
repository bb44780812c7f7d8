// Stand-in for Android's IGeofencingApi (Android.Gms.Location): adding and removing watched geofences.
using System.Collections.Generic;
using Android.App;
using Android.Gms.Common.Apis;

namespace Android.Gms.Location
{
    public interface IGeofencingApi
    {
        PendingResult AddGeofences(GoogleApiClient client, GeofencingRequest geofencingRequest, PendingIntent pendingIntent);
        PendingResult RemoveGeofences(GoogleApiClient client, IList<string> geofenceRequestIds);
    }
}
