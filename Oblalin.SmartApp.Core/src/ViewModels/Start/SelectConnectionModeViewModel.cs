/*
 * Offers three ways to begin: demo mode, connecting a device, or detecting devices. Constructing
 * it stops any connection attempt in progress through the connection service. Each command first
 * sets the service's demo flag, then picks the next screen from the service's state: the paging
 * view with a boolean start parameter, the detect view, or the guided connect view.
 */
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Naviagation;
using Oblalin.SmartApp.Core.Services.NaviagationHelper;
using Oblalin.SmartApp.Core.Services.Settings;
using Oblalin.SmartApp.Core.Services.Tracking;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using Mvx = MvvmCross.Mvx;

namespace Oblalin.SmartApp.Core.ViewModels.Start
{
    public class SelectConnectionModeViewModel : ViewModelBase
    {
        private readonly ISettingsService settingsService;
        private IMvxAsyncCommand connectDeviceCommand;
        private IMvxAsyncCommand detectDevicesCommand;
        private IMvxAsyncCommand demoModeCommand;
        private readonly IConnectionService connectionService;
        private IMvxNavigationService navigationService;

        public SelectConnectionModeViewModel()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();
            connectionService = Mvx.IoCProvider.Resolve<IConnectionService>();
            // Because of this stop, coming back to this screen, for example from the
            // pairing-failed screen, leaves no earlier connect attempt running.
            connectionService.StopConnect();
            ScreenName = TrackScreens.SelectionConnectionMode;
        }

		public string InstructionTextAndroid => TextSource.GetText("Pairing.General.RestartSP");
		public string InstructionTextIos => TextSource.GetText("Connect.Description");
        public string ConnectDeviceText => TextSource.GetText("FirstTimeView.GettingStarted.ConnectDevice");
        public string PairDeviceText => TextSource.GetText("Pairing.General.ButtonBackup");
        public string DemoModeText => TextSource.GetText("FirstTimeView.GettingStarted.DemoMode");

        public IMvxAsyncCommand DemoModeCommand
        {
            get
            {
                return demoModeCommand ??= new MvxAsyncCommand(
                    async () =>
                    {
                        connectionService.SetDemoMode(true);
                        // In demo mode, when processors need no pairing before detection, the user
                        // goes to the detect view; otherwise the user goes straight to the paging
                        // view with true.
                        if (!connectionService.SoundProcessorsShouldBePairedBeforeDetect)
                        {
                            await navigationService.Navigate<DetectViewModel>();
                        }
                        else
                        {
                            await navigationService.Navigate<PagingViewModel, NavigationParameterStartConnecting>(new NavigationParameterStartConnecting(true));
                        }
                    });
            }
        }

        public IMvxAsyncCommand ConnectDeviceCommand
        {
            get
            {
                return connectDeviceCommand ??= new MvxAsyncCommand(
                    async () =>
                    {
                        connectionService.SetDemoMode(false);
                        // When a processor is already connected, the paging view opens with false.
                        if (connectionService.IsAnySoundProcessorConnected())
                        {
                            await navigationService.Navigate<PagingViewModel, NavigationParameterStartConnecting>(new NavigationParameterStartConnecting(false));
                        }
                        else
                        {
                            // Otherwise the guided connect view opens modally with the flags true
                            // and false, and Connect starts only after that navigation call
                            // completes.
                            await navigationService.Navigate<GuidedConnectViewModel, NavigationParameterGoToView>(
                                        new NavigationParameterGoToView(true, false),
                                        PresentationHints.Build(PresentationHints.Modal));
                            connectionService.Connect();
                        }
                    });
            }
        }

        public IMvxAsyncCommand DetectDevicesCommand
        {
            get
            {
                return detectDevicesCommand ??= new MvxAsyncCommand(
                    async () =>
                    {
                        connectionService.SetDemoMode(false);                        
                        if (connectionService.HasPairedSoundProcessors()) {
                            // The value is the inverse of the connection state: paired processors
                            // with none connected give true, and one connected gives false.
                            var shouldSkipScanning = !connectionService.IsAnySoundProcessorConnected();
                            await navigationService.Navigate<PagingViewModel, NavigationParameterStartConnecting>(new NavigationParameterStartConnecting(shouldSkipScanning));
                        }
                        else
                        {
                          // With no paired processors the paging view is not used at all.
                          await navigationService.Navigate<DetectViewModel>();
                        }
                    });
            }
        }
    }
}
