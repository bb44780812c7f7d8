/*
 * Hosts the locate-device screen, which switches between a map view and a signal-level view, each
 * backed by its own child view model. Both children are created in the constructor, so the level
 * child subscribes to messages as soon as this screen is built. Commands close the screen, open a
 * modal help tutorial, and flip the two visibility flags so the level or the map view is shown.
 */
namespace Oblalin.SmartApp.Core.ViewModels.Assist
{
    using System.Windows.Input;
    using Oblalin.SmartApp.Core.Services.NaviagationHelper;
    using Oblalin.SmartApp.Core.Services.Tracking;
    using Oblalin.SmartApp.Core.Services.Tutorials;
    using MvvmCross;
    using MvvmCross.Commands;
    using MvvmCross.Navigation;

    public class LocateDeviceViewModel : ViewModelBase
    {
        private bool showMapView;
        private bool showLevelView;

        private IMvxNavigationService navigationService;

        public LocateDeviceViewModel()
            : base()
        {
            this.navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();

            // Created up front and exposed to the view, so the level child's message subscriptions
            // begin here rather than when level mode is first chosen.
            this.LevelViewModel = new LocateDeviceLevelViewModel();
            this.MapViewModel = new LocateDeviceMapViewModel();

            this.ScreenName = TrackScreens.AssistLocateDevice;
        }

        public LocateDeviceLevelViewModel LevelViewModel { get; set; }

        public LocateDeviceMapViewModel MapViewModel { get; set; }

        /// <summary>
        /// A new command object is built on every read of the property.
        /// </summary>
        public IMvxAsyncCommand CloseCommand
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    await this.navigationService.Close(this);
                });
            }
        }

        public IMvxAsyncCommand HelpButtonClick
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    // Opens the tutorial slides for the locate-device collection as a modal
                    // screen.
                    await this.navigationService.Navigate<TutorialSlideViewModel, NavigationParameterTutorialCollectionType>(new NavigationParameterTutorialCollectionType(TutorialCollectionType.LocateDevice), PresentationHints.Build(PresentationHints.Modal));
                });
            }
        }

        public ICommand SwitchToLevelMode
        {
            get
            {
                // Both flags are set together so only the level view is shown; before either mode
                // command runs, both flags are false.
                return new MvxCommand(() => { this.ShowMapView = false; this.ShowLevelView = true; });
            }
        }

        public ICommand SwitchToMapMode
        {
            get
            {
                return new MvxCommand(() => { this.ShowMapView = true; this.ShowLevelView = false; });
            }
        }

        public bool ShowMapView
        {
            get
            {
                return this.showMapView;
            }

            set
            {
                this.showMapView = value;
                this.RaisePropertyChanged(() => this.ShowMapView);
            }
        }

        public bool ShowLevelView
        {
            get
            {
                return this.showLevelView;
            }

            set
            {
                this.showLevelView = value;
                this.RaisePropertyChanged(() => this.ShowLevelView);
            }
        }
    }
}
