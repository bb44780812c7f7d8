/*
 * Main paged screen's view model: it turns messenger events about connection status, device
 * updates, notifications, demo mode and unpairing into bar texts and NotificationAnimationMessage
 * publications that the view reacts to. The constructor resolves its services from the MvvmCross
 * IoC container, subscribes to those messages on the main thread and hooks the connection
 * service's NoSoundProcessorsDetected event; Clear undoes these hooks. BlockMainGui is raised
 * while a program or mute change is pending and is lowered by the matching device update, by any
 * connection status message, or by a 10 second timer. Low-battery state per side is cached so the
 * warning bar and notification are only re-emitted when that state changes.
 */
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Naviagation;
using Oblalin.SmartApp.Core.Services.NaviagationHelper;
using Oblalin.SmartApp.Core.Services.Notifications;
using Oblalin.SmartApp.Core.Services.Programs;
using Oblalin.SmartApp.Core.Services.Settings;
using Oblalin.SmartApp.Core.Services.Timers;
using Oblalin.SmartApp.Core.Services.Tracking;
using Oblalin.SmartApp.Core.ViewModels.Settings;
using Oblalin.SmartApp.Core.ViewModels.Start;
using Oblalin.SmartApp.Core.ViewModels.Support;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Input;

namespace Oblalin.SmartApp.Core.ViewModels
{
    public class PagingViewModel : ViewModelBase<NavigationParameterStartConnecting>
    {
        private readonly INotificationRepository notificationRepository;
        private readonly IMvxMessenger messenger;
        private readonly ISettingsService settingsService;
        private readonly IConnectionService connectionService;
        private readonly INotificationHelper notificationHelper;
        /// <summary>
        /// Subscription tokens are kept in fields so each subscription can be removed in Clear;
        /// MvvmCross messenger subscriptions are weak by default and only stay active while their
        /// token is referenced.
        /// </summary>
        private MvxSubscriptionToken connectionStatusToken;
        private MvxSubscriptionToken deviceUpdateToken;
        private MvxSubscriptionToken notificationToken;
        private MvxSubscriptionToken demoModeStatusToken;
        private IMvxAsyncCommand buttonSettingsClick;
        private IMvxAsyncCommand buttonSupportClick;
        private bool notificationShow;
        private string notificationText;
        private ICommand notificationCloseCommand;
        private IMvxAsyncCommand notificationBarClicked;
        private string barConnectText;
        private string barBatteryText;
        /// <summary>
        /// Last low-battery state seen per side; CheckBatteryWarning compares new readings against
        /// these to decide whether anything must be shown or hidden.
        /// </summary>
        private bool batteryWarningLeft;
        private bool batteryWarningRight;
        /// <summary>
        /// Set true only by HandleNoSoundProcessorsDetected and set false on synchronization,
        /// Connecting or Connected; NotificationBarClicked does nothing unless it is true.
        /// </summary>
        private bool canStartTroubleShooting;
        private MvxSubscriptionToken unpairDeviceToken;
        private IMvxNavigationService navigationService;
        /// <summary>
        /// Restarted each time BlockMainGui is set true; its timeout forces the GUI unblocked if no
        /// device update does it first.
        /// </summary>
        private DiscardableTimer unblockGuiTimer;
        private bool blockMainGui;
        /// <summary>
        /// 10000 ms, so a block lasts at most 10 seconds after the latest time it was set.
        /// </summary>
        private const int UNBLOCK_GUI_TIMEOUT_IN_MS = 10000;
        /// <summary>
        /// Separates a pending program change from a pending mute change, so a MuteChange update
        /// does not unblock the GUI while a program change is still in progress.
        /// </summary>
        private bool activeProgramChanging;

        public PagingViewModel()
        {
            this.navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            this.messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            this.notificationRepository = Mvx.IoCProvider.Resolve<INotificationRepository>();
            this.notificationHelper = Mvx.IoCProvider.Resolve<INotificationHelper>();
            this.settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();
            this.connectionService = Mvx.IoCProvider.Resolve<IConnectionService>();
            // Runs the same first-start setup that OnConnectionStatusChanged runs on a Connected
            // message, for a connection that is already up when this view model is built.
            if (this.connectionService.CurrentConnectionStatus == ConnectionProgressStatus.Connected)
            {
                this.SetupNotificationsAndTrackProgramRepository();
            }

            this.connectionStatusToken = this.messenger.SubscribeOnMainThread<ConnectStatusMessage>(this.OnConnectionStatusChanged);
            this.notificationToken = this.messenger.SubscribeOnMainThread<NotificationMessage>(this.OnNotification);
            this.deviceUpdateToken = this.messenger.SubscribeOnMainThread<DeviceUpdateMessage>(this.OnDeviceUpdate);
            this.demoModeStatusToken = this.messenger.SubscribeOnMainThread<DemoModeStatusMessage>(this.HandleDemoModeStateChanged);
            this.unpairDeviceToken = this.messenger.SubscribeOnMainThread<UnpairDeviceMessage>(this.HandleUnpairDeviceStateChanged);
            // Safe before the timer exists because the setter only touches the timer when the
            // value is true; setting true here would dereference a null timer.
            this.BlockMainGui = false;
            this.unblockGuiTimer = new DiscardableTimer();
            // The BlockMainGui setter removes and re-adds this handler, so it stays attached
            // exactly once even after Clear has removed it.
            this.unblockGuiTimer.Timeout += this.HandleUnblockGuiTimerElapsed;
            this.connectionService.NoSoundProcessorsDetected += this.HandleNoSoundProcessorsDetected;
            // PendingAnimation is get-only, so this is the only place it is set; it stays null
            // unless a sound processor is already in live-listen mode when the view model is
            // created.
            if (this.connectionService.IsAnySoundProcessorInLiveListenMode())
            {
                this.BarConnectText = this.LiveListenModeOnText;
                this.PendingAnimation = new NotificationAnimationMessage(this) { AnimationType = NotificationAnimationType.ShowStreamingBar };
            }
        }

        /// <summary>
        /// Each token is nulled after unsubscribing, so calling Clear more than once is harmless;
        /// removing the event handler when it is not attached is a no-op in C#.
        /// </summary>
        public override void Clear()
        {
            if (this.connectionStatusToken != null)
            {
                this.messenger.Unsubscribe<ConnectStatusMessage>(this.connectionStatusToken);
                this.connectionStatusToken = null;
            }

            if (this.notificationToken != null)
            {
                this.messenger.Unsubscribe<NotificationMessage>(this.notificationToken);
                this.notificationToken = null;
            }

            if (this.deviceUpdateToken != null)
            {
                this.messenger.Unsubscribe<DeviceUpdateMessage>(this.deviceUpdateToken);
                this.deviceUpdateToken = null;
            }

            if (this.demoModeStatusToken != null)
            {
                this.messenger.Unsubscribe<DemoModeStatusMessage>(this.demoModeStatusToken);
                this.demoModeStatusToken = null;
            }

            if (this.unpairDeviceToken != null)
            {
                this.messenger.Unsubscribe<UnpairDeviceMessage>(this.unpairDeviceToken);
                this.unpairDeviceToken = null;
            }

            // The timer object is kept; the handler is re-attached the next time BlockMainGui is
            // set true.
            if (this.unblockGuiTimer != null)
            {
                this.unblockGuiTimer.Timeout -= this.HandleUnblockGuiTimerElapsed;
                this.unblockGuiTimer.DiscardOldTimeouts();
            }

            this.connectionService.NoSoundProcessorsDetected -= this.HandleNoSoundProcessorsDetected;
        }

        /// <summary>
        /// The parameter must not be null; connecting is started only when it asks for it.
        /// </summary>
        public override void Prepare(NavigationParameterStartConnecting parameter)
        {
            if (parameter.ShouldStartConnecting)
            {
                this.connectionService.Connect();
            }
        }

        public bool BlockMainGui
        {
            get { return this.blockMainGui; }

            set
            {
                // The change is raised before the timer is touched; setting false does not stop a
                // running timer, whose timeout then just sets false again.
                this.blockMainGui = value;
                this.RaisePropertyChanged(() => this.BlockMainGui);
                if (this.BlockMainGui)
                {
                    // Removing before adding keeps a single handler attached whether or not Clear
                    // has detached it earlier.
                    this.unblockGuiTimer.Timeout -= this.HandleUnblockGuiTimerElapsed;
                    this.unblockGuiTimer.Timeout += this.HandleUnblockGuiTimerElapsed;
                    this.unblockGuiTimer.SetTimeoutAndDiscardOldTimeouts(TimeSpan.FromMilliseconds(PagingViewModel.UNBLOCK_GUI_TIMEOUT_IN_MS));
                }
            }
        }

        /// <summary>
        /// Has no backing field; the view only re-reads it when OnConnectionStatusChanged raises
        /// its property change.
        /// </summary>
        public string HeaderLogoFilePath => this.settingsService.DemoMode ? "header_logo_demo@2x.png" : "header_logo@2x.png";

        public IMvxAsyncCommand ButtonSettingsClick
        {
            get
            {
                // Commands are created on first read and reused afterwards, so every binding gets
                // the same instance.
                this.buttonSettingsClick = this.buttonSettingsClick ??
                    new MvxAsyncCommand(async () =>
                    {
                        await this.navigationService.Navigate<SettingsViewModel>(PresentationHints.Build(PresentationHints.Modal));
                    });
                return this.buttonSettingsClick;
            }
        }

        public IMvxAsyncCommand ButtonSupportClick
        {
            get
            {
                this.buttonSupportClick = this.buttonSupportClick ??
                    new MvxAsyncCommand(async () =>
                    {
                        await this.navigationService.Navigate<SupportViewModel>(PresentationHints.Build(PresentationHints.Modal));
                    });
                return this.buttonSupportClick;
            }
        }

        public bool NotificationShow
        {
            get { return this.notificationShow; }
            set
            {
                this.notificationShow = value;
                this.RaisePropertyChanged(() => this.NotificationShow);
            }
        }

        public string NotificationText
        {
            get => this.notificationText;
            set
            {
                this.notificationText = value;
                this.RaisePropertyChanged(() => this.NotificationText);
            }
        }

        public ICommand NotificationCloseCommand
        {
            get
            {
                // Publishes a request only; hiding the notification is left to whatever handles
                // NotificationAnimationMessage.
                this.notificationCloseCommand = this.notificationCloseCommand ?? new MvxCommand(() =>
                {
                    this.messenger.Publish(new NotificationAnimationMessage(this) { AnimationType = NotificationAnimationType.HideNotification });
                });
                return this.notificationCloseCommand;
            }
        }

        public IMvxAsyncCommand NotificationBarClicked
        {
            get
            {
                this.notificationBarClicked = this.notificationBarClicked ??
                    new MvxAsyncCommand(async () =>
                    {
                        // Tapping the bar is ignored unless no sound processors were detected
                        // since the last Connecting, Connected or synchronization status.
                        if (this.canStartTroubleShooting)
                        {
                            await this.navigationService.Navigate<GuidedConnectViewModel, NavigationParameterGoToView>(new NavigationParameterGoToView(true, false), PresentationHints.Build(PresentationHints.Modal));
                        }
                    });
                return this.notificationBarClicked;
            }
        }

        public string BarConnectText
        {
            get { return this.barConnectText; }
            set
            {
                this.barConnectText = value;
                this.RaisePropertyChanged(() => this.BarConnectText);
            }
        }

        public string BarBatteryText
        {
            get { return this.barBatteryText; }
            set
            {
                this.barBatteryText = value;
                this.RaisePropertyChanged(() => this.BarBatteryText);
            }
        }

        /// <summary>
        /// These texts are looked up through TextSource on every read and are not cached.
        /// </summary>
        public string ProgramsText => this.TextSource.GetText("MainScreen.Programs");

        public string VolumeText => this.TextSource.GetText("MainScreen.Volume");

        public string AssistText => this.TextSource.GetText("MainScreen.Assist");

        public string ConnectStatusConnectingText => this.TextSource.GetText("MainScreen.ConnectStatus.Connecting");

        public string ConnectStatusConnectedText => this.TextSource.GetText("MainScreen.ConnectStatus.Connected");

        public string ConnectStatusSearchingText => this.TextSource.GetText("MainScreen.ConnectStatus.Searching");

        public string LiveListenModeOnText => this.TextSource.GetText("MainScreen.ConnectStatus.LiveListenOn");

        public string LocationChangedDescriptionText => this.TextSource.GetText("Location.PopupDialog.EnterRegion.Description");

        public string LocationChangedYesText => this.TextSource.GetText("Yes");

        public string LocationChangedNoText => this.TextSource.GetText("No");

        public NotificationAnimationMessage PendingAnimation { get; }

        public void NotifyIfBluetoothOff()
        {
            this.connectionService.NotifyIfBluetoothOff();
        }

        public void NotifyIfSearching()
        {
            this.connectionService.NotifyIfSearching();
        }

        /// <summary>
        /// The returned value of HandleLocationChangeAsync is not awaited, so this returns before
        /// the location change has been handled.
        /// </summary>
        public void ChangeProgramOnLocationChange(string locationChangedId)
        {
            this.connectionService.HandleLocationChangeAsync(locationChangedId);
        }

        private async void HandleUnpairDeviceStateChanged(UnpairDeviceMessage message)
        {
            // Clear removes every subscription, the timer handler and the
            // NoSoundProcessorsDetected handler, so after an unpair message this view model no
            // longer reacts to any message.
            this.Clear();
        }

        private void SetupNotificationsAndTrackProgramRepository()
        {
            // Demo mode skips first-start setup entirely and leaves ApplicationStartCount
            // unchanged, so the setup can still run later outside demo mode.
            if (this.settingsService.DemoMode)
            {
                return;
            }

            if (this.settingsService.ApplicationStartCount == 0)
            {
                // The count is set before scheduling and tracking, so this block runs only while
                // the stored count is 0 and is not repeated even if a later step throws.
                this.settingsService.ApplicationStartCount = 1;
                Mvx.IoCProvider.Resolve<INotificationRepository>().ScheduleDailyLivingNotifications();
                var tracking = Mvx.IoCProvider.Resolve<ITrackingService>();
                tracking.SendEvent(TrackingEventCategory.DeviceStatus, TrackingEventAction.DeviceFirstfit);
                var programRepository = Mvx.IoCProvider.Resolve<IProgramRepository>();
                // For each type, one event is sent per program and then one count event; with 3
                // Original and 1 Streaming programs that gives 3 + 1 + 1 + 1 = 6
                // ProgramInformation events after DeviceFirstfit.
                var programTypes = new[] { ProgramType.Original, ProgramType.Streaming };
                foreach (var programType in programTypes)
                {
                    // Deferred LINQ query: it is enumerated twice, once by the loop and again by
                    // Count().
                    var programs = programRepository.Programs.Where(x => x.ProgramType == programType);
                    foreach (var program in programs)
                    {
                        tracking.SendEvent(TrackingEventCategory.ProgramInformation, programType.ToString(), program.Name, program.ProgramNumber);
                    }

                    tracking.SendEvent(TrackingEventCategory.ProgramInformation, TrackingEventAction.Count, programType.ToString(), programs.Count());
                }
            }
        }

        private async void OnConnectionStatusChanged(ConnectStatusMessage message)
        {
            // Any connection status message lowers the GUI block and refreshes the header logo,
            // before the status itself is examined.
            this.BlockMainGui = false;
            this.RaisePropertyChanged(() => this.HeaderLogoFilePath);
            switch (message.Status)
            {
                // Both synchronization outcomes open the refit screen modally; they differ only in
                // the flag passed to NavigationParameterRefit.
                case ConnectionProgressStatus.SynchronizationPerformed:
                    this.canStartTroubleShooting = false;
                    await this.navigationService.Navigate<RefitViewModel, NavigationParameterRefit>(new NavigationParameterRefit(true), PresentationHints.Build(PresentationHints.Modal));
                    break;
                case ConnectionProgressStatus.SynchronizationPerformedNoProgramChanged:
                    this.canStartTroubleShooting = false;
                    await this.navigationService.Navigate<RefitViewModel, NavigationParameterRefit>(new NavigationParameterRefit(false), PresentationHints.Build(PresentationHints.Modal));
                    break;
                case ConnectionProgressStatus.Connected:
                    // When a side with stored sound processor data is neither connected nor
                    // detected, the Connected status is ignored here: no setup, no connected bar,
                    // no notification and no bar text change.
                    if (this.IsOkToShowConnectingOrConnected())
                    {
                        this.SetupNotificationsAndTrackProgramRepository();
                        this.canStartTroubleShooting = false;
                        this.messenger.Publish(new NotificationAnimationMessage(this) { AnimationType = NotificationAnimationType.ShowConnectedBar });
                        // A DeviceConnected notification is scheduled only if the repository
                        // contains one; otherwise the status still updates the bar.
                        var connectedNotification = this.notificationRepository.Notifications.FirstOrDefault(n => n.NotificationType == NotificationType.DeviceConnected);
                        if (connectedNotification != null)
                        {
                            this.notificationHelper.ScheduleNotification(connectedNotification, true, null);
                        }

                        this.CheckBatteryWarning();
                        this.BarConnectText = this.ConnectStatusConnectedText;
                    }

                    break;

                case ConnectionProgressStatus.Connecting:
                    if (this.IsOkToShowConnectingOrConnected())
                    {
                        this.canStartTroubleShooting = false;
                        this.BarConnectText = this.ConnectStatusConnectingText;
                    }

                    break;

                // Battery is rechecked here because a device that is no longer available can no
                // longer count as low, which may hide the warning bar.
                case ConnectionProgressStatus.Disconnected:
                case ConnectionProgressStatus.BluetoothStateOff:
                    this.BarConnectText = this.ConnectStatusSearchingText;
                    var disconnectedNotification = this.notificationRepository.Notifications.FirstOrDefault(n => n.NotificationType == NotificationType.DeviceDisconnected);
                    if (disconnectedNotification != null)
                    {
                        this.notificationHelper.ScheduleNotification(disconnectedNotification, true, null);
                    }

                    this.CheckBatteryWarning();
                    break;

                case ConnectionProgressStatus.Searching:
                case ConnectionProgressStatus.NoDevicesFound:
                    this.BarConnectText = this.ConnectStatusSearchingText;
                    break;
            }

            // ShowDisconnectedBar is published for these statuses regardless of the gating above;
            // for example, a Connecting status that fails IsOkToShowConnectingOrConnected leaves
            // the bar text as it was but still shows the disconnected bar.
            if (message.Status == ConnectionProgressStatus.BluetoothStateOff ||
                message.Status == ConnectionProgressStatus.Disconnected ||
                message.Status == ConnectionProgressStatus.Searching ||
                message.Status == ConnectionProgressStatus.NoDevicesFound ||
                 message.Status == ConnectionProgressStatus.Connecting)
            {
                this.messenger.Publish(new NotificationAnimationMessage(this) { AnimationType = NotificationAnimationType.ShowDisconnectedBar });
            }
        }

        private void OnNotification(NotificationMessage message)
        {
            // NotificationText is set before publishing, so the view shows the text of the message
            // that triggered the animation; message types other than the three handled here are
            // ignored.
            if (message.MessageType == NotificationMessageType.DailyLiving || message.MessageType == NotificationMessageType.RemoteNotification)
            {
                this.NotificationText = message.Text;
                this.messenger.Publish(new NotificationAnimationMessage(this) { AnimationType = NotificationAnimationType.ShowNotification });
            }

            if (message.MessageType == NotificationMessageType.RegionEnter)
            {
                this.messenger.Publish(new NotificationAnimationMessage(this) { AnimationType = NotificationAnimationType.ShowLocationChangedPrompt, Text = message.Text, Value = message.Value });
            }
        }

        private void OnDeviceUpdate(DeviceUpdateMessage message)
        {
            // Battery and live-listen handling is independent of the blocking chain below, which
            // is checked for every update.
            if (message.Status == DeviceUpdateState.BatteryChange)
            {
                this.CheckBatteryWarning();
            }
            else if (message.Status == DeviceUpdateState.LiveListenChange)
            {
                this.HandleLiveListenChange();
            }

            // Example order: ActiveProgramChanging blocks and sets the flag, a MuteChange
            // meanwhile leaves the GUI blocked, and ActiveProgramChanged unblocks it;
            // MuteWillChange blocks with the flag false, so the next MuteChange unblocks it. If no
            // unblocking update arrives, the timer unblocks after 10 seconds.
            if (message.Status == DeviceUpdateState.ActiveProgramChanging || message.Status == DeviceUpdateState.MuteWillChange)
            {
                this.activeProgramChanging = message.Status == DeviceUpdateState.ActiveProgramChanging;
                this.BlockMainGui = true;
            }
            else if (message.Status == DeviceUpdateState.ActiveProgramChanged)
            {
                this.activeProgramChanging = false;
                this.BlockMainGui = false;
            }
            else if (message.Status == DeviceUpdateState.MuteChange && !this.activeProgramChanging)
            {
                this.BlockMainGui = false;
            }
        }
        
        private void HandleDemoModeStateChanged(DemoModeStatusMessage demoModeStatusMessage)
        {
            // Clear followed by resubscribing drops and renews the four message subscriptions; the
            // UnpairDeviceMessage subscription is not renewed here, and the timer handler returns
            // only when BlockMainGui is next set true.
            if (demoModeStatusMessage.State == DemoModeState.On)
            {
                this.Clear();
                this.connectionStatusToken = this.messenger.SubscribeOnMainThread<ConnectStatusMessage>(this.OnConnectionStatusChanged);
                this.notificationToken = this.messenger.SubscribeOnMainThread<NotificationMessage>(this.OnNotification);
                this.deviceUpdateToken = this.messenger.SubscribeOnMainThread<DeviceUpdateMessage>(this.OnDeviceUpdate);
                this.demoModeStatusToken = this.messenger.SubscribeOnMainThread<DemoModeStatusMessage>(this.HandleDemoModeStateChanged);
            }

            // Runs for any demo mode state; removing first keeps a single handler attached whether
            // or not Clear ran above.
            this.connectionService.NoSoundProcessorsDetected -= this.HandleNoSoundProcessorsDetected;
            this.connectionService.NoSoundProcessorsDetected += this.HandleNoSoundProcessorsDetected;
        }

        private void HandleLiveListenChange()
        {
            bool isAnySoundProcessorInLiveListenMode = false;
            // Left is checked before right and the loop stops at the first available device in
            // live-listen mode; when none is found the bar text is left unchanged and only
            // HideStreamingBar is published.
            foreach (var device in new[] { this.connectionService.Devices[Audiology.General.Side.Left], this.connectionService.Devices[Audiology.General.Side.Right] })
            {
                if (device.Available && device.IsInLiveListenMode)
                {
                    this.BarConnectText = this.LiveListenModeOnText;
                    isAnySoundProcessorInLiveListenMode = true;
                    break;
                }
            }

            NotificationAnimationType type = isAnySoundProcessorInLiveListenMode
                ? NotificationAnimationType.ShowStreamingBar
                : NotificationAnimationType.HideStreamingBar;
            this.messenger.Publish(new NotificationAnimationMessage(this) { AnimationType = type });
        }

        private void CheckBatteryWarning()
        {
            // A side counts as low only when its device is available and reports BatteryLevel.Low;
            // an unavailable side never counts.
            var leftBatteryLevelZero = this.connectionService.Devices[Audiology.General.Side.Left].Available && this.connectionService.Devices[Audiology.General.Side.Left].BatteryLevel == AlveTro.ISoundProcessors.BatteryLevel.Low;
            var rightBatteryLevelZero = this.connectionService.Devices[Audiology.General.Side.Right].Available && this.connectionService.Devices[Audiology.General.Side.Right].BatteryLevel == AlveTro.ISoundProcessors.BatteryLevel.Low;

            if (this.batteryWarningLeft == leftBatteryLevelZero && this.batteryWarningRight == rightBatteryLevelZero)
            {
                // Noting changed since last time, no need for actions
                return;
            }

            // The cached flags are updated before the notification lookup, so if no matching
            // notification exists the warning is not retried until the low-battery state changes
            // again.
            this.batteryWarningLeft = leftBatteryLevelZero;
            this.batteryWarningRight = rightBatteryLevelZero;
            if (!this.batteryWarningLeft && !this.batteryWarningRight)
            {
                this.messenger.Publish(new NotificationAnimationMessage(this) { AnimationType = NotificationAnimationType.HideBatteryWarningBar });
                return;
            }

            NotificationType batteryWarningType;
            // Example: left low and right fine gives DeviceLowBatteryLeft; if the right side then
            // drops too, the state changes to both low and DeviceLowBatteryBoth is shown and
            // scheduled in its place.
            if (this.batteryWarningLeft && this.batteryWarningRight)
            {
                batteryWarningType = NotificationType.DeviceLowBatteryBoth;
            }
            else
            {
                batteryWarningType = this.batteryWarningLeft ? NotificationType.DeviceLowBatteryLeft : NotificationType.DeviceLowBatteryRight;
            }

            var batteryLevelNotification = this.notificationRepository.Notifications.FirstOrDefault(x => x.NotificationType == batteryWarningType);
            if (batteryLevelNotification == null)
            {
                return;
            }

            this.BarBatteryText = batteryLevelNotification.Description;
            this.messenger.Publish(new NotificationAnimationMessage(this) { AnimationType = NotificationAnimationType.ShowBatteryWarningBar });
            this.notificationHelper.ScheduleNotification(batteryLevelNotification, true, null);
        }

        private void HandleNoSoundProcessorsDetected(object sender, EventArgs e)
        {
            // The text is looked up when the event fires; from then on, tapping the bar opens
            // guided connect.
            this.BarConnectText = this.TextSource.GetText("Connect.StartTroubleshooting");
            this.canStartTroubleShooting = true;
        }

        private bool IsOkToShowConnectingOrConnected()
        {
            // Throws InvalidCastException unless the connection service also implements
            // ISupportsDiagnostic.
            var diagnostics = (ISupportsDiagnostic)this.connectionService;
            foreach (var side in new[] { Audiology.General.Side.Right, Audiology.General.Side.Left })
            {
                // Sides without stored sound processor data are skipped, so with no stored data on
                // either side this returns true.
                if (diagnostics.HasSoundProcessorDataInRepositoryOnSide(side))
                {
                    if (!diagnostics.IsSoundProcessorConnectedOnSide(side) && !diagnostics.IsSoundProcessorDetectedOnSide(side))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private void HandleUnblockGuiTimerElapsed(object sender, EventArgs e)
        {
            // Pending timeouts are discarded first; setting false afterwards does not restart the
            // timer.
            this.unblockGuiTimer.DiscardOldTimeouts();
            this.BlockMainGui = false;
        }
    }
}
