/*
 * Keeps one Play Services geofence registered for each saved location and samples the device
 * position on demand. The constructor builds a GoogleApiClient and subscribes to sound-processor
 * connection status messages. ConnectGoogleApiClient starts the connection, and OnConnected
 * creates the pending intent for GeofenceTransitionsIntentService, takes a brief position fix and
 * re-registers every geofence. A Searching or Disconnected status starts high-accuracy updates and
 * a one-shot timer. When the timer fires, the position is recorded as the last-seen spot of any
 * side that has dropped out. Demo mode skips all geofence registration and removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;

using Android.App;
using Android.Content;
using Android.Gms.Common.Apis;
using Android.Gms.Location;
using Android.Locations;
using Android.OS;

using Audiology.General;

using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Locations;
using Oblalin.SmartApp.Core.Services.Settings;

using MvvmCross;
using MvvmCross.Plugin.Messenger;

using ILocationListener = Android.Gms.Location.ILocationListener;
using Location = Oblalin.SmartApp.Core.Services.Locations.Location;

namespace Oblalin.SmartApp.View.Droid
{
    public sealed class LocationManager : Activity, ILocationManager, ILocationListener, IConnectGoogleApi, GoogleApiClient.IConnectionCallbacks
    {
        /// <summary>
        /// Delay after a successful high-accuracy request before the sampled position is tagged and
        /// updates are removed.
        /// </summary>
        private const int LOCATION_REQUEST_TIMEOUT_IN_MS = 7000;
        private const int LOCATION_REQUEST_INTERVAL_IN_MS = 1000;
        private const int LOCATION_REQUEST_FASTEST_INTERVAL_IN_MS = 500;

        /// <summary>
        /// Fully qualified because this class shares the name LocationManager with the Android
        /// system service.
        /// </summary>
        private readonly global::Android.Locations.LocationManager locationManager;
        /// <summary>
        /// Kept in a field because MvvmCross drops a messenger subscription once its token is
        /// garbage collected.
        /// </summary>
        private MvxSubscriptionToken connectionStatusToken;
        private readonly GeofenceBuilder geofenceBuilder;
        /// <summary>
        /// Mirrors the registered geofences, with at most one per location Id, matched through
        /// RequestId.
        /// </summary>
        private readonly IList<IGeofence> geofences;
        private readonly GoogleApiClient googleApiClient;
        /// <summary>
        /// Stays null until OnConnected, and RequestLocationUpdates does nothing while it is null.
        /// </summary>
        private PendingIntent pendingIntent;
        private readonly Context context;
        private readonly ILocationRepository locationRepository;
        private readonly ISettingsService settingsService;
        private readonly IConnectionService connectionService;
        /// <summary>
        /// Enabled only after a successful high-accuracy request and disabled on its first tick, so
        /// it acts as a one-shot timer.
        /// </summary>
        private readonly Timer locationRequestTimer;

        public LocationManager(Context applicationContext, ILocationRepository locationRepository, ISettingsService settingsService, IConnectionService connectionService)
        {
            this.locationRepository = locationRepository;
            this.settingsService = settingsService;
            this.connectionService = connectionService;

            context = applicationContext;
            locationManager = (global::Android.Locations.LocationManager)applicationContext.GetSystemService(LocationService);
            geofences = new List<IGeofence>();
            geofenceBuilder = new GeofenceBuilder();
            // The client is only built here, and nothing connects until ConnectGoogleApiClient is
            // called.
            googleApiClient = CreateLocationServiceApi();

            locationRequestTimer = new Timer(LOCATION_REQUEST_TIMEOUT_IN_MS);
            locationRequestTimer.Elapsed += HandleLocationRequestTimerElapsed;

            var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            // The handler runs on the main thread.
            connectionStatusToken = messenger.SubscribeOnMainThread<ConnectStatusMessage>(HandleSoundProcessorConnectStatusChanged);
        }

        public double CurrentLongitude { get; set; }

        public double CurrentLatitude { get; set; }

        public double CurrentAccuracy { get; set; }

        /// <summary>
        /// Removes every tracked geofence from Play Services and then rebuilds the list from the
        /// repository. Nothing changes when neither the GPS nor the network provider is enabled.
        /// </summary>
        public void SyncLocations()
        {
            if (settingsService.DemoMode)
            {
                return;
            }

            if (!IsLocationServiceEnabled()) return;

            foreach (var geofence in geofences)
            {
                StopMonitoringGeofenceTransitions(geofence);
            }

            geofences.Clear();
            foreach (var location in locationRepository.Locations)
            {
                RegisterLocation(location);
            }
        }

        public void RegisterLocation(Location location)
        {
            if (settingsService.DemoMode)
            {
                return;
            }

            // Unregistering first means registering an Id twice replaces the old geofence, which
            // keeps the one-per-Id rule that SingleOrDefault depends on.
            UnRegisterLocation(location);
            // The builder is shared across calls, but all four settings are overwritten each time,
            // so no values carry over from the previous location.
            geofenceBuilder.SetCircularRegion(location.Latitude, location.Longitude, (float)location.Radius);
            geofenceBuilder.SetRequestId(location.Id);
            // Only enter and exit are requested, and no dwell transition is registered.
            geofenceBuilder.SetTransitionTypes(Geofence.GeofenceTransitionEnter | Geofence.GeofenceTransitionExit);
            // -1 is the Play Services value for a geofence that never expires.
            geofenceBuilder.SetExpirationDuration(-1L);

            var geofence = geofenceBuilder.Build();
            geofences.Add(geofence);

            StartMonitoringGeofenceTransitions(geofence);
        }

        public void UnRegisterLocation(Location location)
        {
            if (settingsService.DemoMode)
            {
                return;
            }

            // SingleOrDefault would throw if two geofences shared an Id, and RegisterLocation
            // prevents that by removing any existing entry first.
            var geofence = geofences.SingleOrDefault(g => g.RequestId == location.Id);

            if (geofence != null)
            {
                StopMonitoringGeofenceTransitions(geofence);
                geofences.Remove(geofence);
                geofence.Dispose();
            }
        }

        /// <summary>
        /// Listener callback for fused location requests made with this instance, and it overwrites
        /// all three current values.
        /// </summary>
        public void OnLocationChanged(global::Android.Locations.Location location)
        {
            CurrentLongitude = location.Longitude;
            CurrentLatitude = location.Latitude;
            CurrentAccuracy = location.Accuracy;
        }

        public void OnProviderDisabled(string provider)
        {
        }

        public void OnProviderEnabled(string provider)
        {
        }

        public void OnStatusChanged(string provider, Availability status, Bundle extras)
        {
        }

        /// <summary>
        /// The order matters: the pending intent must exist before RequestLocationUpdates, which
        /// checks it, and before SyncLocations, whose geofences are added with it. Updates are
        /// removed at the end, so the request lasts only for this method.
        /// </summary>
        public async void OnConnected(Bundle connectionHint)
        {
            pendingIntent = CreatePendingIntent();
            await RequestLocationUpdates();

            // GetLastLocation can return null, in which case the previous current values stay
            // unchanged.
            SetCurrentLocation();

            SyncLocations();

            await CancelLocationUpdates();
        }

        public void OnConnectionSuspended(int cause)
        {
        }

        public void ConnectGoogleApiClient()
        {
            googleApiClient.Connect();
        }

        private GoogleApiClient CreateLocationServiceApi()
        {
            var builder = new GoogleApiClient.Builder(context);
            // This instance receives the connection callbacks, and only OnConnected does any work.
            builder.AddConnectionCallbacks(this);
            builder.AddApi(LocationServices.API);
            builder.UseDefaultAccount();

            return builder.Build();
        }

        private PendingIntent CreatePendingIntent()
        {
            var intent = new Intent(context, typeof(GeofenceTransitionsIntentService));
            // Request code 0 with UpdateCurrent makes repeated calls return the same
            // PendingIntent, updating its extras.
            return PendingIntent.GetService(context, 0, intent, PendingIntentFlags.UpdateCurrent);
        }

        private static GeofencingRequest GetGeofencingRequest(IGeofence geofence)
        {
            var builder = new GeofencingRequest.Builder();
            // InitialTriggerEnter fires an enter transition at once if the device is already
            // inside the region when the geofence is added.
            builder.SetInitialTrigger(GeofencingRequest.InitialTriggerEnter);
            builder.AddGeofence(geofence);
            return builder.Build();
        }

        private void StartMonitoringGeofenceTransitions(IGeofence geofence)
        {
            // Each geofence is added in its own request, and the returned result is not checked.
            LocationServices.GeofencingApi.AddGeofences(googleApiClient, GetGeofencingRequest(geofence), pendingIntent);
        }

        private void StopMonitoringGeofenceTransitions(IGeofence geofence)
        {
            LocationServices.GeofencingApi.RemoveGeofences(googleApiClient, new List<string> { geofence.RequestId });
        }

        /// <summary>
        /// On Failed, the last-seen coordinates are reset to 0 for each side whose device is still
        /// available. TagCurrentLocation treats 0 as unset, so the next dropout of that side can
        /// record a new spot.
        /// </summary>
        private async void HandleSoundProcessorConnectStatusChanged(ConnectStatusMessage connectStatusMessage)
        {
            if (connectStatusMessage.Status == ConnectionProgressStatus.Failed)
            {
                if (connectionService.Devices[Side.Left].Available)
                {
                    settingsService.LastSeenLeftAtLatitude = 0;
                    settingsService.LastSeenLeftAtLongitude = 0;
                }

                if (connectionService.Devices[Side.Right].Available)
                {
                    settingsService.LastSeenRightAtLatitude = 0;
                    settingsService.LastSeenRightAtLongitude = 0;
                }
            }
            else
            {
                // && binds tighter than ||: Disconnected passes without a pending intent,
                // Searching needs one, and both need a connected client.
                if ((pendingIntent != null
                     && connectStatusMessage.Status == ConnectionProgressStatus.Searching
                     || connectStatusMessage.Status == ConnectionProgressStatus.Disconnected)
                    && googleApiClient.IsConnected)
                {
                    // Pending fused updates are flushed before the high-accuracy request, and the
                    // flush result is replaced by the request result.
                    var result = await LocationServices.FusedLocationApi.FlushLocations(googleApiClient);

                    result = await LocationServices.FusedLocationApi.RequestLocationUpdates(googleApiClient, CreateLocationRequest(), this);
                    // Only a successful request starts the timer. For example, a Searching status
                    // at t = 0 receives fixes about every second until the tick at 7 s.
                    if (result.Status.IsSuccess)
                    {
                        locationRequestTimer.Enabled = true;
                    }
                }
            }
        }

        private bool IsLocationServiceEnabled()
        {
            return locationManager.IsProviderEnabled(global::Android.Locations.LocationManager.GpsProvider) || 
                   locationManager.IsProviderEnabled(global::Android.Locations.LocationManager.NetworkProvider);
        }

        /// <summary>
        /// Uses the default LocationRequest and leaves provider choice to the fused API. It returns
        /// without requesting when there is no pending intent or the client is not connected.
        /// </summary>
        private async Task RequestLocationUpdates()
        {
            if (pendingIntent != null)
            {
                if (googleApiClient.IsConnected)
                {
                    // This basically does a OneOf. As we don't know which providers are available, we let the system decide which to use.
                    await LocationServices.FusedLocationApi.RequestLocationUpdates(googleApiClient, LocationRequest.Create(), this);
                }
            }
        }

        private async Task CancelLocationUpdates()
        {
            await LocationServices.FusedLocationApi.RemoveLocationUpdates(googleApiClient, this);
        }

        private void SetCurrentLocation()
        {
            var currentLocation = LocationServices.FusedLocationApi.GetLastLocation(googleApiClient);
            if (currentLocation != null)
            {
                CurrentLatitude = currentLocation.Latitude;
                CurrentLongitude = currentLocation.Longitude;
                CurrentAccuracy = currentLocation.Accuracy;
            }
        }

        /// <summary>
        /// Each side is tagged only when its device is unavailable, a serial is stored and the
        /// stored coordinates are within 0.0001 of 0. For example, a stored latitude of 0.00005
        /// counts as unset and is overwritten, while 0.0002 is kept, so only the first position
        /// after a reset is saved.
        /// </summary>
        private void TagCurrentLocation()
        {
            if (!connectionService.Devices[Side.Left].Available && !string.IsNullOrEmpty(settingsService.SerialLeftSide) && Math.Abs(settingsService.LastSeenLeftAtLatitude) < 0.0001 && Math.Abs(settingsService.LastSeenLeftAtLongitude) < 0.0001)
            {
                settingsService.LastSeenLeftAtLatitude = CurrentLatitude;
                settingsService.LastSeenLeftAtLongitude = CurrentLongitude;
                settingsService.LastSeenLeftAccuracy = CurrentAccuracy;
            }

            if (!connectionService.Devices[Side.Right].Available && !string.IsNullOrEmpty(settingsService.SerialRightSide) && Math.Abs(settingsService.LastSeenRightAtLatitude) < 0.0001 && Math.Abs(settingsService.LastSeenRightAtLongitude) < 0.0001)
            {
                settingsService.LastSeenRightAtLatitude = CurrentLatitude;
                settingsService.LastSeenRightAtLongitude = CurrentLongitude;
                settingsService.LastSeenRightAccuracy = CurrentAccuracy;
            }
        }

        /// <summary>
        /// High accuracy with a 1000 ms interval, accepting fixes as often as every 500 ms.
        /// </summary>
        private static LocationRequest CreateLocationRequest()
        {
            var locationRequest = LocationRequest.Create();
            locationRequest.SetPriority(LocationRequest.PriorityHighAccuracy);
            locationRequest.SetInterval(LOCATION_REQUEST_INTERVAL_IN_MS);
            locationRequest.SetFastestInterval(LOCATION_REQUEST_FASTEST_INTERVAL_IN_MS);

            return locationRequest;
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread and repeats by default, so
        /// the timer is disabled first to make the tick run once.
        /// </summary>
        private async void HandleLocationRequestTimerElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            locationRequestTimer.Enabled = false;

            SetCurrentLocation();
            TagCurrentLocation();

            await CancelLocationUpdates();
        }
    }
}
