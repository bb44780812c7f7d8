/*
 * Backs the support screen. The constructor resolves the MvvmCross navigation service and sets the
 * tracking screen name. It then exposes async commands that either close this screen or open the
 * tutorial, troubleshooting, notifications or first-time customer service screen modally. Four
 * label properties supply localized text for those entries.
 */
using System.Threading;
using Oblalin.SmartApp.Core.Services.Tracking;
using Oblalin.SmartApp.Core.ViewModels.Assist;
using Oblalin.SmartApp.Core.ViewModels.Start;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Oblalin.SmartApp.Core.ViewModels.Support
{
    public class SupportViewModel : ViewModelBase
    {
        IMvxNavigationService navigationService;

        public SupportViewModel()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            ScreenName = TrackScreens.Support;
        }

        /// <summary>
        /// This getter builds a new MvxAsyncCommand on every read. A view that binds once keeps the
        /// instance it got, so no state is lost between reads.
        /// </summary>
        public IMvxAsyncCommand CloseCommand
            => new MvxAsyncCommand(async () =>
            {
                await navigationService.Close(this, CancellationToken.None);
            });

        public IMvxAsyncCommand NavigateTutorial
            => new MvxAsyncCommand(async () =>
            {
                // The Modal hint built by PresentationHints.Build tells the presenter how to show
                // the target screen. CancellationToken.None means nothing here can cancel the
                // navigation once it has started.
                await navigationService.Navigate<TutorialViewModel>(PresentationHints.Build(PresentationHints.Modal), CancellationToken.None);
            });

        public IMvxAsyncCommand NavigateTroubleshooting
            => new MvxAsyncCommand(async () =>
            {
                await navigationService.Navigate<TroubleshootingViewModel>(PresentationHints.Build(PresentationHints.Modal), CancellationToken.None);
            });

        public IMvxAsyncCommand NavigateNotifications
            => new MvxAsyncCommand(async () =>
            {
                await navigationService.Navigate<NotificationsViewModel>(PresentationHints.Build(PresentationHints.Modal), CancellationToken.None);
            });

        public IMvxAsyncCommand NavigateCustomerService
            => new MvxAsyncCommand(async () =>
            {
                await navigationService.Navigate<FirstTimeCustomerServiceViewModel>(PresentationHints.Build(PresentationHints.Modal), CancellationToken.None);
            });

        /// <summary>
        /// Each label is looked up in TextSource on every read. The customer service label uses a
        /// Support key, while the other three use Assist keys.
        /// </summary>
        public string TutorialText => TextSource.GetText("Assist.Tutorial");

        public string NotificationsText => TextSource.GetText("Assist.Notifications");

        public string TroubleshootingText => TextSource.GetText("Assist.Troubleshooting");

        public string CustomerServiceText => TextSource.GetText("Support.CustomerService");
    }
}
