// Stand-in for Android's IFusedLocationProviderApi (Android.Gms.Location): location updates and the last fix.
using Android.Gms.Common.Apis;

namespace Android.Gms.Location
{
    public interface IFusedLocationProviderApi
    {
        PendingResult FlushLocations(GoogleApiClient client);
        Android.Locations.Location GetLastLocation(GoogleApiClient client);
        PendingResult RemoveLocationUpdates(GoogleApiClient client, ILocationListener listener);
        PendingResult RequestLocationUpdates(GoogleApiClient client, LocationRequest request, ILocationListener listener);
    }
}
