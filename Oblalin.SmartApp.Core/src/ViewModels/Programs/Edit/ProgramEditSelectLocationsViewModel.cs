/*
 * Keeps an observable list of the locations assigned to the current program in step with the
 * shared location repository. Setting CurrentProgram rebuilds the list from the repository and
 * attaches a CollectionChanged handler to its DataSource. New locations for the program are
 * appended, and removed locations are dropped by id. Close detaches that handler before closing
 * the screen through the navigation service, and AddLocationCommand opens the location editor
 * modally for this program.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Oblalin.SmartApp.Core.Services.Locations;
using Oblalin.SmartApp.Core.Services.Naviagation;
using Oblalin.SmartApp.Core.Services.Programs;
using Oblalin.SmartApp.Core.ViewModels.Locations.Edit;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace Oblalin.SmartApp.Core.ViewModels.Programs.Edit
{
    public class ProgramEditSelectLocationsViewModel : ViewModelBase
    {
        Program currentProgram;
        ObservableCollection<LocationListItem> locations;
        readonly IMvxNavigationService navigationService;
        ILocationRepository locationRepository;
        System.Collections.Specialized.NotifyCollectionChangedEventHandler locationsChangedHandler;

        public ProgramEditSelectLocationsViewModel()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
        }

        public Program CurrentProgram
        {
            get => currentProgram;
            set
            {
                currentProgram = value;
                RaisePropertyChanged(() => CurrentProgram);
                // Each assignment rebuilds the list and replaces the CollectionChanged handler on
                // the repository, so only one handler is attached at a time.
                DataSourceSetup();
            }
        }

        public string HeaderText => TextSource.GetText("Program.Edit.LocationsHeader");

        public string AddLocationText => TextSource.GetText("Program.Edit.LocationsAdd");

        /// <summary>
        /// The editor gets an empty location id together with the current program's id;
        /// CurrentProgram must be set before the command runs.
        /// </summary>
        public IMvxAsyncCommand AddLocationCommand =>
            new MvxAsyncCommand(async () => await navigationService.Navigate<LocationEditViewModel, NavigationParameterLocationEdit>(new NavigationParameterLocationEdit(string.Empty, CurrentProgram.Id), PresentationHints.Build(PresentationHints.Modal)));

        /// <summary>
        /// Reading Locations returns whatever list the last DataSourceSetup built, or null if
        /// CurrentProgram was never set.
        /// </summary>
        public ObservableCollection<LocationListItem> Locations => locations;

        public async Task Close()
        {
            Clear();
            await navigationService.Close(this);
        }

        /// <summary>
        /// Detaches the CollectionChanged handler from the shared repository, so a closed screen
        /// no longer reacts to location changes.
        /// </summary>
        public override void Clear()
        {
            if (locationRepository != null && locationsChangedHandler != null)
            {
                locationRepository.DataSource.CollectionChanged -= locationsChangedHandler;
            }
            locationsChangedHandler = null;
        }

        void DataSourceSetup()
        {
            // Detaching first keeps an earlier handler from firing against a list that is about to
            // be replaced.
            Clear();
            locationRepository = Mvx.IoCProvider.Resolve<ILocationRepository>();
            // Matching uses string.Equals, so a location with a null ProgramId matches only a
            // program whose Id is also null. Every row starts selected.
            var items = locationRepository.Locations
                .Where(l => string.Equals(l.ProgramId, CurrentProgram.Id))
                .Select(l => new LocationListItem
                {
                    LocationItem = l,
                    Selected = true
                })
                .ToList();
            locations = new ObservableCollection<LocationListItem>(items);

            locationsChangedHandler = (sender, e) =>
            {
                // New items are handled for any action that supplies them, not only Add.
                if (e.NewItems != null && e.NewItems.Count > 0)
                {
                    foreach (Location item in e.NewItems)
                    {
                        if (string.Equals(item.ProgramId, CurrentProgram.Id))
                        {
                            // Selected is always true here, since the same comparison has just
                            // passed.
                            locations.Add(new LocationListItem
                            {
                                LocationItem = item,
                                Selected = string.Equals(item.ProgramId, CurrentProgram.Id)
                            });
                        }
                    }
                }

                // Rows are matched to removed locations by Id rather than by reference. A removed
                // location with no row in the list is ignored.
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                {
                    foreach (Location item in e.OldItems)
                    {
                        var existingItem = locations.FirstOrDefault(x => x.LocationItem.Id == item.Id);
                        if (existingItem != null)
                        {
                            locations.Remove(existingItem);
                        }
                    }
                }
            };
            locationRepository.DataSource.CollectionChanged += locationsChangedHandler;
        }
    }
}
