/*
 * Backs the settings screen with demo-mode, usage-tracking and notification toggles. It also
 * provides commands that open modal info pages or unpair the sound processors, plus localized
 * label texts. The constructor resolves the services from the MvvmCross IoC container. Two
 * messenger subscriptions keep the demo-mode switch's enabled state in step with connection status
 * and live-listen changes. Toggling demo mode starts a background task that picks the next screen
 * from stored serials and pairing state, then closes this view model. Every path that closes the
 * screen goes through ClearAndClose, which drops the subscriptions before navigation closes it.
 */
using Audiology.General;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Notifications;
using Oblalin.SmartApp.Core.Services.Push;
using Oblalin.SmartApp.Core.Services.Settings;
using Oblalin.SmartApp.Core.Services.Tracking;
using Oblalin.SmartApp.Core.ViewModels.Start;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using System.Threading.Tasks;

namespace Oblalin.SmartApp.Core.ViewModels.Settings
{
    public class SettingsViewModel : ViewModelBase
    {
        private readonly IConnectionService connectionService;
        private readonly ISettingsService settingsService;
        private readonly ITrackingService trackingService;

        /// <summary>
        /// Tokens returned by the messenger, kept so Clear can unsubscribe and nulled afterwards.
        /// </summary>
        private MvxSubscriptionToken connectionStatusToken;
        private MvxSubscriptionToken deviceUpdateToken;

        /// <summary>
        /// Set from connection status and from live-listen updates; it is one of three conditions
        /// combined in DemoModeSwitchEnabled.
        /// </summary>
        private bool isOkToEnableDemoModeSwitch;
        /// <summary>
        /// True while SetDemoMode's background task runs, which disables the switch so a second
        /// toggle cannot start during the first.
        /// </summary>
        private bool demoModeSwitchingIsInProgress;

        private IMvxNavigationService navigationService;

        public SettingsViewModel()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            connectionService = Mvx.IoCProvider.Resolve<IConnectionService>();
            settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();
            trackingService = Mvx.IoCProvider.Resolve<ITrackingService>();
            // Seeds the switch state from the current status before subscribing, so the switch is
            // right even if no status message arrives.
            HandleConnectionStatus(connectionService.CurrentConnectionStatus);
            var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            // Main-thread delivery means the handlers raise property changes on the UI thread.
            connectionStatusToken = messenger.SubscribeOnMainThread<ConnectStatusMessage>(OnConnectionStatusChanged);
            deviceUpdateToken = messenger.SubscribeOnMainThread<DeviceUpdateMessage>(HandleDeviceUpdate);
            ScreenName = TrackScreens.Settings;
        }

        /// <summary>
        /// Each token is checked and nulled, so calling Clear again does nothing.
        /// </summary>
        public override void Clear()
        {
            var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();

            if (connectionStatusToken != null)
            {
                messenger.Unsubscribe<ConnectStatusMessage>(connectionStatusToken);
                connectionStatusToken = null;
            }

            if (deviceUpdateToken != null)
            {
                messenger.Unsubscribe<DeviceUpdateMessage>(deviceUpdateToken);
                deviceUpdateToken = null;
            }
        }

        public IMvxAsyncCommand CloseCommand
        {
            get
            {
                // A new command instance is created on each read of the getter.
                return new MvxAsyncCommand(async () =>
                {
                    await ClearAndClose();
                });
            }
        }

        public IMvxAsyncCommand NavigateAbout
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    await navigationService.Navigate<AboutViewModel>(PresentationHints.Build(PresentationHints.Modal));
                });
            }
        }

        public IMvxAsyncCommand NavigateRegulatory
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    await navigationService.Navigate<RegulatoryViewModel>(PresentationHints.Build(PresentationHints.Modal));
                });
            }
        }

        public IMvxAsyncCommand NavigatePrivacy
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    await navigationService.Navigate<FirstTimePrivacyViewModel>(PresentationHints.Build(PresentationHints.Modal));
                });
            }
        }

        public IMvxAsyncCommand UnPairSoundProcessors
        {
            get { return new MvxAsyncCommand(async () => {
                // Unpairing runs on a thread-pool thread; the message, demo-mode reset and
                // navigation continue only after it completes.
                await Task.Run(() => connectionService.UnPairAllSoundProcessors());
                BroadCastUnpairDeviceMessage();
                // Demo mode is turned off only when it was on.
                if (settingsService.DemoMode)
                {
                    connectionService.SetDemoMode(false);
                }
                // Opens connection-mode selection as the main presentation before this modal
                // screen closes itself.
                await navigationService.Navigate<SelectConnectionModeViewModel> (PresentationHints.Build(PresentationHints.Main));
                await ClearAndClose (); }); }
        }

        public bool DemoModeSwitchEnabled
        {
            // True only when connection status allows it, no toggle is running and no available
            // processor is in live listen. Example: status Connected but the left processor in
            // live listen gives false.
            get { return IsOkToEnableDemoModeSwitch && !DemoModeSwitchingIsInProgress && !AreThereSoundProcessorsInLiveListenMode(); }
        }

        public bool DemoModeEnabled
        {
            get { return settingsService.DemoMode; }
            // The value is not stored here; SetDemoMode passes it to the connection service, and
            // the getter reads the settings service's DemoMode after that.
            set
            {
                SetDemoMode(value);
            }
        }

        public bool TrackingEnabled
        {
            get => settingsService.GoogleAnalyticsAreEnabled;
            set
            {
                settingsService.GoogleAnalyticsAreEnabled = value;
                // The tracking service's flag is the inverse of the stored setting, so enabling
                // analytics clears DisableTracking.
                trackingService.DisableTracking = !value;
                RaisePropertyChanged(() => TrackingEnabled);
            }
        }

        public bool NotificationsEnabled
        {
            get => settingsService.NotificationsAreEnabled;
            set
            {
                settingsService.NotificationsAreEnabled = value;
                RaisePropertyChanged(() => NotificationsEnabled);
                Tracking.SendEvent(TrackingEventCategory.Settings, TrackingEventAction.Notifications, value ? TrackingEventLables.On : TrackingEventLables.Off);

                // Turning notifications off also clears local notifications already scheduled.
                if (!value)
                {
                    var notifications = Mvx.IoCProvider.Resolve<INotificationHelper>();
                    notifications.ClearAllLocalNotifications();
                }

                // The push device token is updated on every change, whether on or off.
                var pushService = Mvx.IoCProvider.Resolve<IPushService>();
                pushService.UpdateDeviceToken();
            }
        }

        public string AboutText
        {
            get
            {
                return TextSource.GetText("Settings.About");
            }
        }

        public string RegulatoryText
        {
            get
            {
                return TextSource.GetText("Settings.Regulatory");
            }
        }

        public string DemoModeLabelText
        {
            get
            {
                return TextSource.GetText("Settings.DemoMode");
            }
        }

        public string NotificationsLabelText
        {
            get
            {
                return TextSource.GetText("Settings.Notifications");
            }
        }

        public string TrackingLabelText
        {
            get
            {
                return TextSource.GetText("Settings.Privacy");
            }
        }

        public string CloseButtonText
        {
            get
            {
                return TextSource.GetText("Close");
            }
        }

        public string RemovePairing
        {
            get
            {
                return TextSource.GetText("Settings.Unpair");
            }
        }

        /// <summary>
        /// The setter raises a change for DemoModeSwitchEnabled rather than for itself, because the
        /// view binds to the combined value.
        /// </summary>
        private bool IsOkToEnableDemoModeSwitch
        {
            get => isOkToEnableDemoModeSwitch;
            set
            {
                isOkToEnableDemoModeSwitch = value;
                RaisePropertyChanged((() => DemoModeSwitchEnabled));
            }
        }

        private bool DemoModeSwitchingIsInProgress
        {
            get => demoModeSwitchingIsInProgress;
            set
            {
                demoModeSwitchingIsInProgress = value;
                RaisePropertyChanged((() => DemoModeSwitchEnabled));
            }
        }

        private void OnConnectionStatusChanged(ConnectStatusMessage message)
        {
            HandleConnectionStatus(message.Status);
        }

        private void HandleConnectionStatus(ConnectionProgressStatus status)
        {
            // Only Searching and Connected allow the switch; every other status disables it.
            if (status == ConnectionProgressStatus.Searching || status == ConnectionProgressStatus.Connected)
            {
                IsOkToEnableDemoModeSwitch = true;
            }
            else
            {
                IsOkToEnableDemoModeSwitch = false;
            }
        }

        private void HandleDeviceUpdate(DeviceUpdateMessage message)
        {
            // Other update kinds are ignored. This overwrites whatever connection status set:
            // after a Disconnected status, a live-listen change with no processor in live listen
            // sets the flag to true.
            if (message.Status == DeviceUpdateState.LiveListenChange)
            {
                IsOkToEnableDemoModeSwitch = !AreThereSoundProcessorsInLiveListenMode();
            }
        }

        /// <summary>
        /// Marks the switch busy, then does the work on a task that is not awaited, so the setter
        /// returns at once. The busy flag is cleared only after the task has closed the screen.
        /// </summary>
        private void SetDemoMode(bool enabled)
        {
            DemoModeSwitchingIsInProgress = true;
            Task.Run(async () =>
            {
                connectionService.SetDemoMode(enabled);
                // Raised after the service call so bindings reread DemoModeEnabled from the
                // settings service; this happens on the background thread.
                RaisePropertyChanged(() => DemoModeEnabled);

                // No serial stored for either side: go to detect when pairing is not required
                // first and nothing is paired, otherwise just reconnect.
                if (string.IsNullOrEmpty(settingsService.SerialLeftSide) && string.IsNullOrEmpty(settingsService.SerialRightSide))
                {
                    if (!connectionService.SoundProcessorsShouldBePairedBeforeDetect && !connectionService.HasPairedSoundProcessors())
                    {
                        BroadCastUnpairDeviceMessage();
                        await navigationService.Navigate<DetectViewModel>();
                    }
                    else
                    {
                        connectionService.Connect();
                    }
                }
                else
                {
                    // At least one serial is stored. With paired processors or demo mode on, go to
                    // detect only when in demo mode without required pre-pairing, else reconnect.
                    // With neither, send the user to connection-mode selection.
                    if (connectionService.HasPairedSoundProcessors() || settingsService.DemoMode)
                    {
                        if (settingsService.DemoMode && !connectionService.SoundProcessorsShouldBePairedBeforeDetect)
                        {
                            BroadCastUnpairDeviceMessage();
                            await navigationService.Navigate<DetectViewModel>();
                        }
                        else
                        {
                            connectionService.Connect();
                        }
                    }
                    else
                    {
                        BroadCastUnpairDeviceMessage();
                        await navigationService.Navigate<SelectConnectionModeViewModel>();
                    }
                }
                
                // All branches end here, so the settings screen closes after whichever navigation
                // or connect call ran.
                await ClearAndClose();
                DemoModeSwitchingIsInProgress = false;
            });
        }

        private bool AreThereSoundProcessorsInLiveListenMode()
        {
            // Both sides are read from the service's Devices by Side.
            var devices = new IConnectionDevice[]
            {
                connectionService.Devices[Side.Left],
                connectionService.Devices[Side.Right]
            };
            foreach (var device in devices)
            {
                // A device counts only if it is both Available and in live listen; the first match
                // returns true.
                if (device.Available && device.IsInLiveListenMode)
                    return true;
            }
            return false;
        }

        private async Task ClearAndClose()
        {
            // Clear runs before Close so the message handlers are detached before the view model
            // leaves navigation.
            Clear();
            await navigationService.Close(this);
        }

        private void BroadCastUnpairDeviceMessage()
        {
            // Published with this view model as sender; the unpair and demo-mode paths send it
            // before navigating to detect or selection screens.
            Mvx.IoCProvider.Resolve<IMvxMessenger>().Publish(new UnpairDeviceMessage(this));
        }
    }
}
