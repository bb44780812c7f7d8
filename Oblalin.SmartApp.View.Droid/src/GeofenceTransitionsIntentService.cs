/*
 * Handles the geofence transition intents that Play Services delivers through the pending intent
 * that LocationManager creates in its CreatePendingIntent method. Enter and dwell transitions look
 * up the saved location by the geofence's request id. If that location belongs to an existing
 * program, the service schedules a location-enter notification and publishes a message to the
 * running app. Exit transitions schedule a location-exit notification whether or not the location
 * has a program. Each handler resolves its repositories and helpers from the MvvmCross IoC
 * container on every call, so nothing is kept between intents.
 */
using System.Linq;

using Android.App;
using Android.Content;
using Android.Gms.Location;

using Oblalin.SmartApp.Core.Services.Locations;
using Oblalin.SmartApp.Core.Services.Notifications;
using Oblalin.SmartApp.Core.Services.Programs;

using MvvmCross;
using MvvmCross.Plugin.Messenger;

namespace Oblalin.SmartApp.View.Droid
{
    /// <summary>
    /// Exported = true lets components outside the app start this service, which the Play Services
    /// geofencing callback relies on.
    /// </summary>
    [Service(Exported = true)]
    public class GeofenceTransitionsIntentService : IntentService
    {
        /// <summary>
        /// IntentService uses the given name for its worker thread, so handling never runs on the
        /// UI thread.
        /// </summary>
        public GeofenceTransitionsIntentService()
            : base(nameof(GeofenceTransitionsIntentService))
        {
        }

        /// <summary>
        /// IntentService queues intents and handles them one at a time on its worker thread.
        /// </summary>
        protected override void OnHandleIntent(Intent intent)
        {
            var geofencingEvent = GeofencingEvent.FromIntent(intent);

            // A null event makes the comparison null == false, which is false, so both a null
            // event and an error event are skipped.
            if (geofencingEvent?.HasError == false)
            {
                // Transition types other than the three listed fall through the switch with no
                // effect.
                switch (geofencingEvent.GeofenceTransition)
                {
                    case Geofence.GeofenceTransitionEnter:
                    case Geofence.GeofenceTransitionDwell:
                        // One event can report several geofences crossed at once, and each one is
                        // handled separately.
                        foreach (var geofence in geofencingEvent.TriggeringGeofences)
                        {
                            HandleRegionEnteredTransition(geofence);
                        }

                        break;
                    case Geofence.GeofenceTransitionExit:
                        foreach (var geofence in geofencingEvent.TriggeringGeofences)
                        {
                            HandleRegionLeftTransition(geofence);
                        }

                        break;
                }
            }
        }

        private static void HandleRegionEnteredTransition(IGeofence geofence)
        {
            var locationRepository = Mvx.IoCProvider.Resolve<ILocationRepository>();
            var programRepository = Mvx.IoCProvider.Resolve<IProgramRepository>();

            // The request id was set to the location's Id when LocationManager registered the
            // geofence, so this maps the geofence back to its saved location.
            var location = locationRepository.GetById(geofence.RequestId);

            // A missing location or an empty program id ends the handling with no notification.
            if (!string.IsNullOrEmpty(location?.ProgramId))
            {
                var program = programRepository.GetById(location.ProgramId);
                if (program != null)
                {
                    // Only the first notification of type LocationEnter is used, and if none is
                    // configured, nothing is shown or published.
                    var notification = Mvx.IoCProvider.Resolve<INotificationRepository>().Notifications.FirstOrDefault(x => x.NotificationType == NotificationType.LocationEnter);
                    if (notification != null)
                    {
                        var localCopy = notification.Clone();
                        // The location name is the single format argument, and it is applied to
                        // the cloned notification rather than to the repository entry.
                        localCopy.FormatDescription(new[] { location.Name });
                        Mvx.IoCProvider.Resolve<INotificationHelper>().ScheduleNotification(localCopy, false, null, location.Id);
                        // The app on screen asks whether to switch to the location's program.
                        Mvx.IoCProvider.Resolve<IMvxMessenger>().Publish(new NotificationMessage(location) { MessageType = NotificationMessageType.RegionEnter, Text = localCopy.Description, Value = location.Id });
                    }
                }
            }
        }

        private static void HandleRegionLeftTransition(IGeofence geofence)
        {
            var locationRepository = Mvx.IoCProvider.Resolve<ILocationRepository>();

            var location = locationRepository.GetById(geofence.RequestId);
            // Unlike the enter path, exit needs no program, only a known location and a configured
            // LocationExit notification.
            var notification = Mvx.IoCProvider.Resolve<INotificationRepository>().Notifications.FirstOrDefault(x => x.NotificationType == NotificationType.LocationExit);
            if (notification != null && location != null)
            {
                var localCopy = notification.Clone();
                localCopy.FormatDescription(new[] { location.Name });
                Mvx.IoCProvider.Resolve<INotificationHelper>().ScheduleNotification(localCopy, true);
            }
        }
    }
}
