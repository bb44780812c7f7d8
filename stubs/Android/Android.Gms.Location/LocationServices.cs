// Stand-in for Android's LocationServices (Android.Gms.Location): the location and geofencing services; calls succeed while the client is connected, and no location fix is ever known.
using System.Collections.Generic;
using Android.App;
using Android.Gms.Common.Apis;

namespace Android.Gms.Location
{
    public class LocationServices : Java.Lang.Object, IFusedLocationProviderApi, IGeofencingApi
    {
        private static readonly LocationServices Services = new LocationServices();

        private LocationServices() { }

        public static Api API { get; } = new Api();
        public static IFusedLocationProviderApi FusedLocationApi => Services;
        public static IGeofencingApi GeofencingApi => Services;

        private static PendingResult Answer(GoogleApiClient client) => new PendingResult(new Statuses(client.IsConnected));

        PendingResult IFusedLocationProviderApi.FlushLocations(GoogleApiClient client) => Answer(client);

        /// <summary>
        /// Always null here, unlike the real fused provider, which gives the last known fix when it
        /// has one.
        /// </summary>
        Android.Locations.Location IFusedLocationProviderApi.GetLastLocation(GoogleApiClient client) => null;

        PendingResult IFusedLocationProviderApi.RemoveLocationUpdates(GoogleApiClient client, ILocationListener listener) => Answer(client);

        /// <summary>
        /// The listener is never called here.
        /// </summary>
        PendingResult IFusedLocationProviderApi.RequestLocationUpdates(GoogleApiClient client, LocationRequest request, ILocationListener listener) => Answer(client);

        PendingResult IGeofencingApi.AddGeofences(GoogleApiClient client, GeofencingRequest geofencingRequest, PendingIntent pendingIntent) => Answer(client);

        PendingResult IGeofencingApi.RemoveGeofences(GoogleApiClient client, IList<string> geofenceRequestIds) => Answer(client);
    }
}
