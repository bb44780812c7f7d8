/*
 * Drives the screen shown when pairing with a sound processor fails. Prepare stores the failure
 * reason from the navigation parameter. The description text, the image and the visibility of the
 * extra help buttons all come from that stored reason, so Prepare must run before the view binds
 * to them. From here the user can open a help web page by text key, or start pairing again from
 * the connection-mode choice.
 */
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Naviagation;
using Oblalin.SmartApp.Core.Services.Tracking;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.WebBrowser;
using MvvmCross.ViewModels;
using Mvx = MvvmCross.Mvx;

namespace Oblalin.SmartApp.Core.ViewModels.Start
{
    public class PairingFailedViewModel : ViewModelBase<NavigationParameterPairingFailedReason>
    {

        private IMvxAsyncCommand redoPairingCommand;
        private PairingFailedReason pairingFailedReason;
        private IMvxNavigationService navigationService;

        public PairingFailedViewModel()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
        }

        /// <summary>
        /// Besides storing the reason, this sends a tracking event, but only for the definite
        /// IncompatibleFirmware reason and not for the likely one.
        /// </summary>
        public override void Prepare(NavigationParameterPairingFailedReason parameter)
        {
            pairingFailedReason = parameter.PairingFailedReason;
            // The customer-service and compatibility buttons are offered only when the firmware is
            // probably, not certainly, incompatible.
            AreAdditionalButtonsVisible = pairingFailedReason == PairingFailedReason.LikelyIncompatibleFirmware;

            if (parameter.PairingFailedReason == PairingFailedReason.IncompatibleFirmware)
            {
                Mvx.IoCProvider.Resolve<ITrackingService>().SendEvent(TrackingEventCategory.DeviceStatus, TrackingEventAction.IncompatibleFirmware);
            }
        }

        public string TitleText => TextSource.GetText("Pairing.Fail.Title");

        public string DescriptionText
        {
            get
            {
                switch (pairingFailedReason)
                {
                    case PairingFailedReason.IncompatibleFirmware: 
                        return TextSource.GetText("Pairing.Fail04.Description");
                    case PairingFailedReason.LikelyIncompatibleFirmware:
                        return TextSource.GetText("Connect.Troubleshooting.PairFail.UnableToConnectGeneral");
                    case PairingFailedReason.TimeElapsed: 
                        return TextSource.GetText("Pairing.Fail01.Description");
                    case PairingFailedReason.NoSoundProcessorsFound:
                        // When no processors are found, two paragraphs are shown: this case's own
                        // message, a platform newline, then the generic time-elapsed message.
                        return TextSource.GetText("Pairing.Fail03.Description") + System.Environment.NewLine + TextSource.GetText("Pairing.Fail01.Description");
                    // Any reason not listed above gets the same text as TimeElapsed.
                    default: 
                        return TextSource.GetText("Pairing.Fail01.Description");
                }
            }
        }

        public string CustomerServiceButtonText => TextSource.GetText("CustomerService.Button.Description");

        public string CallanoCompatibilityButtonText => TextSource.GetText("CallanoCompatibility.Description");

        private bool areAdditionalButtonsVisible;
        public bool AreAdditionalButtonsVisible
        {
            get => areAdditionalButtonsVisible;
            private set
            {
                areAdditionalButtonsVisible = value;
                RaisePropertyChanged(() => AreAdditionalButtonsVisible);
            }
        }

        public System.Windows.Input.ICommand LearnMoreTapCommand
        {
            get
            {
                // The command parameter is a text key, not a URL. It is looked up through
                // TextSource and the resulting text is opened in the web browser, so a view can
                // open different pages by binding different keys.
                return new MvxCommand<string>(key => Mvx.IoCProvider.Resolve<IMvxWebBrowserTask>().ShowWebPage(TextSource.GetText(key)));
            }
        }

        public string ImageFilePath
        {
            get {
                switch (pairingFailedReason)
                {
                    // Only the no-processors case has its own picture; every other reason uses the
                    // general connection-failed image.
                    case PairingFailedReason.NoSoundProcessorsFound:
                        return "pairing_screen_no_sp_found.png";
                    default:
                        return "pairing_screen_connection_failed.png";
                }
            }
        }

        public IMvxAsyncCommand RedoPairingCommand
        {
            get
            {
                return redoPairingCommand ??= new MvxAsyncCommand(
                    async () =>
                    {
                   		// Opens the connection-mode choice first and only then closes this screen,
                   		// so the failure screen leaves after the new screen is shown.
                   		await navigationService.Navigate<SelectConnectionModeViewModel>();
                        await navigationService.Close(this);
                    });
            }
        }
    }
}
