/*
 * Lets the user create or edit a saved location. Prepare decides whether the location is new from
 * whether a LocationId was passed. It then either builds a fresh Location at the location
 * manager's current coordinates or loads the stored one, and copies its coordinates and name into
 * bindable fields. The view edits only those fields. CloseCommand writes them back, stores the
 * location only when a name was entered, sends tracking events, asks the location manager to sync,
 * then closes the screen. Prepare must run before CloseCommand or OtherLocations is used, since
 * both read currentLocation.
 */
using System;
using System.Linq;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.JsonLocalization;
using Oblalin.SmartApp.Core.Services.Locations;
using Oblalin.SmartApp.Core.Services.Naviagation;
using Oblalin.SmartApp.Core.Services.Tracking;

namespace Oblalin.SmartApp.Core.ViewModels.Locations.Edit
{
    public class LocationEditViewModel : ViewModelBase<NavigationParameterLocationEdit>
    {
        /// <summary>
        /// Set only by Prepare; the edit fields are copied from it there and written back onto it
        /// in CloseCommand.
        /// </summary>
        private Location currentLocation;
        private ILocationManager locationManager;
        private ILocationRepository locationRepository;
        
        /// <summary>
        /// True when Prepare received no LocationId; CloseCommand uses it to choose between
        /// inserting and replacing the stored record.
        /// </summary>
        private bool isNewLocation;

        /// <summary>
        /// Working copies bound to the view, so edits leave currentLocation untouched until
        /// CloseCommand saves them.
        /// </summary>
        private double latitude;
        private double longitude;
        private string locationName;

        private IMvxNavigationService navigationService;

        public LocationEditViewModel()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();

            locationManager = Mvx.IoCProvider.Resolve<ILocationManager>();
            locationRepository = Mvx.IoCProvider.Resolve<ILocationRepository>();

            ScreenName = TrackScreens.LocationEdit;
        }

        public override void Prepare(NavigationParameterLocationEdit parameter)
        {
            // A null or empty LocationId both count as a new location.
            isNewLocation = string.IsNullOrEmpty(parameter.LocationId);
            if (isNewLocation)
            {
                // A new location starts unnamed at the device's current coordinates with the fixed
                // radius.
                currentLocation = new Location("",
                    locationManager.CurrentLatitude,
                    locationManager.CurrentLongitude,
                    Location.RadiusFixed);

                // The program link is set only when a ProgramId is supplied, so a caller can tie
                // the new location to a program up front.
                if (!string.IsNullOrEmpty(parameter.ProgramId))
                {
                    currentLocation.ProgramId = parameter.ProgramId;
                }
            }
            else
            {
                currentLocation = locationRepository.GetById(parameter.LocationId);
            }

            longitude = currentLocation.Longitude;
            latitude = currentLocation.Latitude;
            locationName = currentLocation.Name;
        }

        public Location CurrentLocation
        {
            get { return currentLocation; }
        }

        public IMvxAsyncCommand CloseCommand
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    // With an empty name nothing is stored and no sync runs, but the screen still
                    // closes, so a new location is discarded and an existing one keeps its stored
                    // values.
                    if (!string.IsNullOrEmpty(LocationName))
                    {
                        currentLocation.Latitude = Latitude;
                        currentLocation.Longitude = Longitude;
                        // The radius is reset to the fixed value on every save, whatever the
                        // stored location held.
                        currentLocation.Radius = Location.RadiusFixed;
                        currentLocation.Name = LocationName;

                        if (isNewLocation)
                        {
                            locationRepository.Insert(currentLocation);
                            
                            Tracking.SendEvent(TrackingEventCategory.Location, TrackingEventAction.Add);
                            // The count is read after Insert, so it includes the location just
                            // added.
                            Tracking.SendEvent(TrackingEventCategory.Location, TrackingEventAction.Count, "Number", locationRepository.Locations.Count);
                        }
                        else
                        {
                            // An existing location is replaced by deleting and re-inserting the
                            // same object rather than through an update call.
                            locationRepository.Delete(currentLocation);
                            locationRepository.Insert(currentLocation);
                            Tracking.SendEvent(TrackingEventCategory.Location, TrackingEventAction.Update);
                        }

                        // Sync runs after both the insert and the replace paths, so the manager
                        // works from the changed list.
                        Mvx.IoCProvider.Resolve<ILocationManager>().SyncLocations();
                    }
                    
                    await navigationService.Close(this);
                });
            }
        }
        
        public System.Collections.Generic.List<Location> OtherLocations
        {
            get 
            {
                // Built from the repository on each read and filtered by Id, so the edited
                // location itself is left out.
                return locationRepository.Locations.Where(x => x.Id != currentLocation.Id).ToList();
            }
        }

        public double Latitude
        {
            get
            {
                return latitude;
            }
            set
            {
                latitude = value;
                RaisePropertyChanged(() => Latitude);
            }
        }

        public double Longitude
        {
            get
            {
                return longitude;
            }
            set
            {
                longitude = value;
                RaisePropertyChanged(() => Longitude);
            }
        }

        public string LocationName
        {
            get
            {
                return locationName;
            }
            set
            {
                locationName = value;
                RaisePropertyChanged(() => LocationName);
            }
        }

        public string NamePlaceholderText { get { return TextSource.GetText("Location.Edit.NamePlaceholder"); } }
    }
}
