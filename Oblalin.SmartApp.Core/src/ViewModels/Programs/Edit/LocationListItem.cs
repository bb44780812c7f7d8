/*
 * Wraps one stored Location as a selectable list row and exposes commands that act on it through
 * the location repository and the navigation service, both resolved from the MvvmCross IoC
 * container at construction. Selection is a plain flag toggled by the view. Unassigning clears the
 * flag, removes the location, blanks its ProgramId and inserts it again, while deleting removes it
 * and reports tracking events. LocationItem must be set before Name, Id or any command is used,
 * since they all read it without a null check.
 */
using System;
using System.Windows.Input;
using Oblalin.SmartApp.Core.Services;
using Oblalin.SmartApp.Core.Services.Locations;
using Oblalin.SmartApp.Core.Services.Naviagation;
using Oblalin.SmartApp.Core.Services.Tracking;
using Oblalin.SmartApp.Core.ViewModels.Locations.Edit;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Oblalin.SmartApp.Core.ViewModels.Programs.Edit
{
    public class LocationListItem : ViewModelBase, ILocationListItem
    {
        readonly ILocationRepository locationRepository;

        Location locationItem;
        bool selected;
        ICommand toggleSelectionCommand;
        ICommand unassignProgramAndSaveCommand;
        IMvxAsyncCommand editCommand;
        ICommand deleteCommand;
        readonly IMvxNavigationService navigationService;

        public LocationListItem()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            locationRepository = Mvx.IoCProvider.Resolve<ILocationRepository>();
        }

        public Location LocationItem
        {
            get => locationItem;
            set
            {
                locationItem = value;
                RaisePropertyChanged(() => LocationItem);
            }
        }

        public string Name
        {
            get => locationItem.Name;

            // Assignments to Name are ignored; the value always comes from the wrapped location.
            set { }
        }

        public string Id => locationItem.Id;

        public bool Selected
        {
            get => selected;

            set
            {
                selected = value;

                RaisePropertyChanged(() => Selected);
            }
        }

        /// <summary>
        /// Each command here is built on first access and then reused from its field.
        /// </summary>
        public ICommand ToggleSelectionCommand =>
            toggleSelectionCommand ?? (toggleSelectionCommand = new MvxCommand(() => Selected = !Selected));

        public ICommand UnassignProgramAndSaveCommand => unassignProgramAndSaveCommand ?? (unassignProgramAndSaveCommand = new MvxCommand(() =>
        {
            Selected = false;
            // The location is removed before its ProgramId is blanked and then inserted again, so
            // the repository ends up holding the same location with no program.
            locationRepository.Delete(LocationItem);
            LocationItem.ProgramId = string.Empty;
            locationRepository.Insert(LocationItem);
        }));

        public IMvxAsyncCommand EditCommand => editCommand ?? (editCommand = new MvxAsyncCommand(async () =>
            await navigationService.Navigate<LocationEditViewModel, NavigationParameterLocationEdit>(new NavigationParameterLocationEdit(LocationItem.Id, LocationItem.ProgramId), PresentationHints.Build(PresentationHints.Modal))));

        public ICommand DeleteCommand => deleteCommand ?? (deleteCommand = new MvxCommand(() =>
        {
            locationRepository.Delete(LocationItem);

            Tracking.SendEvent(TrackingEventCategory.Location, TrackingEventAction.Delete, null, null);
            // The count event is sent after the delete, so it reports the number of locations
            // left.
            Tracking.SendEvent(TrackingEventCategory.Location, TrackingEventAction.Count, "Number", locationRepository.Locations.Count);
        }));
    }
}
