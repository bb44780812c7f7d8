/*
 * Drives the notice shown before a refit. Prepare decides from the navigation parameter whether
 * the specific paragraph is visible, and the acknowledge command closes the notice and opens the
 * refit-done page modally. While the view model is alive, it listens on the main thread for
 * connection status messages and closes itself if the connection drops. Clear ends that
 * subscription.
 */
using System;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Naviagation;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using Mvx = MvvmCross.Mvx;

namespace Oblalin.SmartApp.Core.ViewModels.Start
{
    public class RefitViewModel : ViewModelBase<NavigationParameterRefit>
    {
        private MvxSubscriptionToken connectionStatusToken;
        private IMvxNavigationService navigationService;

        public RefitViewModel()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();

            var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            // The token is kept in a field because Clear needs it to unsubscribe. The subscription
            // starts at construction, before Prepare runs.
            connectionStatusToken = messenger.SubscribeOnMainThread<ConnectStatusMessage>(OnConnectionStatusChanged);
        }

        public override void Prepare(NavigationParameterRefit parameter)
        {
            IsSpecificInformationVisible = parameter.DisplayRemoveUdpText;
        }

        public override void Clear()
        {
            var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            // Resetting the token to null means a second call to Clear finds no token and does
            // nothing.
            if (connectionStatusToken != null)
            {
                messenger.Unsubscribe<ConnectStatusMessage>(connectionStatusToken);
                connectionStatusToken = null;
            }
        }

        public string RefitTitleText => TextSource.GetText("Refit.Start.Title");

        public string RefitGeneralText => TextSource.GetText("Refit.Start.General");

        public string RefitSpecificText => TextSource.GetText("Refit.Start.Specific");

        public string StartRefitButtonText => TextSource.GetText("Acknowledge");

        private bool isSpecificInformationVisible;
        public bool IsSpecificInformationVisible
        {
            get => isSpecificInformationVisible;
            set
            {
                isSpecificInformationVisible = value;
                RaisePropertyChanged(() => IsSpecificInformationVisible);
            }
        }

        private IMvxAsyncCommand synchronizeRepositoryCommand;
        /// <summary>
        /// Closes the notice and shows the refit-done page.
        /// </summary>
        public IMvxAsyncCommand SynchronizeRepositoryCommand
        {
            get
            {
                return synchronizeRepositoryCommand ??= new MvxAsyncCommand(
                    async () =>
                    {
                        await navigationService.Close(this);
                        // RefitDonePageItem opens as a modal page, and its constructor is what
                        // sends the refit and program tracking events.
                        await navigationService.Navigate<RefitDonePageItem>(PresentationHints.Build(PresentationHints.Modal));
                    });
            }
        }

        private void OnConnectionStatusChanged(ConnectStatusMessage message)
        {
            // Only Disconnected closes the screen; every other status is ignored.
            if (message.Status == ConnectionProgressStatus.Disconnected)
            {
                navigationService.Close(this);
            }
        }
    }
}
