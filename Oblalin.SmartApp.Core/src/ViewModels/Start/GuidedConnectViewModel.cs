/*
 * Runs a guided connection screen that checks four steps (Bluetooth, pair, detect, connect) for a
 * left and/or right sound processor, and shows per-side tick or cross icons, shared step label
 * colors and at most one of six error panels. The constructor resolves the connection service as
 * an ISupportsDiagnostic, subscribes to its Bluetooth and sound processor state events and to a
 * DiscardableTimer, then runs the first evaluation on a background task. State events update ticks
 * and colors at once and re-arm a 10 second timer. When that timer fires, its handler reads the
 * diagnostics and picks the error view. When every present side is connected, the view model can
 * navigate on and then closes itself, removing its handlers through Clear.
 */
#region Usings

using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Audiology.General;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Naviagation;
using Oblalin.SmartApp.Core.Services.NaviagationHelper;
using Oblalin.SmartApp.Core.Services.Timers;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.WebBrowser;
using MvvmCross.UI;
using static MvvmCross.Mvx;


#endregion

namespace Oblalin.SmartApp.Core.ViewModels.Start
{
    /// <summary>
    ///     Guided Connect.
    /// </summary>
    public class GuidedConnectViewModel : ViewModelBase<NavigationParameterGoToView>
    {
        #region Constants, Statics

        /// <summary>
        /// Color for a step not yet evaluated: opaque light grey as RGBA (212, 212, 212, 255). It
        /// is also used to reset the step labels after a disconnect and while a connection is still
        /// in progress.
        /// </summary>
        private static readonly MvxColor TEXT_COLOR_STEP_NOT_RUN = new MvxColor(212, 212, 212, 255);
        /// <summary>
        /// Opaque red. It marks the Bluetooth step when Bluetooth is off, and whichever pair or
        /// detect step the timer analysis finds failing in single-sided mode.
        /// </summary>
        private static readonly MvxColor TEXT_COLOR_STEP_FAILED = new MvxColor(255, 0, 0, 255);
        /// <summary>
        /// Opaque black. It marks a step that the diagnostics report as passed on at least one
        /// side.
        /// </summary>
        private static readonly MvxColor TEXT_COLOR_STEP_SUCCEDED = new MvxColor(0, 0, 0, 255);

        /// <summary>The progress update lock.</summary>
        private static readonly object diagnosticProgressTimerLock = new object();

        /// <summary> The sound processor state change lock. </summary>
        private static readonly object soundProcessorStateChangedLock = new object();

        /// <summary>
        /// Every arming of diagnosticTimer converts this value with TimeSpan.FromMilliseconds.
        /// HandleDiagnosticTimerElapsed therefore runs its error analysis only once that interval
        /// has passed after an arming.
        /// </summary>
        private const int DIAGNOSTIC_TIMEOUT_IN_MS = 10000; //10s timeout

        #endregion

        #region Fields

        /// <summary>
        /// Every pair, detect and connect query and both state events come from this object. It is
        /// obtained with an `as` cast, so the registered IConnectionService must implement
        /// ISupportsDiagnostic. Otherwise this is null and the event subscriptions in the
        /// constructor throw.
        /// </summary>
        private readonly ISupportsDiagnostic diagnostics;

        /// <summary>
        /// Backing value for the Bluetooth step label color. It starts grey and is reset to grey at
        /// the start of each initialization pass.
        /// </summary>
        private MvxColor bluetoothStepLabelTextColor = TEXT_COLOR_STEP_NOT_RUN;

        /// <summary>
        /// Created on the first read of GoToDetectViewCommand and then reused. The other commands
        /// in this class are built anew on each read.
        /// </summary>
        private IMvxAsyncCommand goToDetectViewCommand;

        /// <summary>
        /// Backing value for the pair step label. The label is shared by both sides, so either
        /// side's pair result can turn it black.
        /// </summary>
        private MvxColor pairStepLabelTextColor = TEXT_COLOR_STEP_NOT_RUN;

        /// <summary>
        /// Copied from the navigation parameter in Prepare. When true,
        /// HandleSoundProcessorConnectedAsync navigates to PagingViewModel before ClearAndClose
        /// runs.
        /// </summary>
        private bool shouldGoToPagingViewAfterConnect;

        /// <summary> The timer used when nothing has happened on the diagnostic for a while.</summary>
        private readonly DiscardableTimer diagnosticTimer;

        /// <summary>
        /// Every Show…View method sets this true. RemoveAllErrorViews sets it false, so any caller
        /// that wants the back button after clearing errors must set it again afterwards.
        /// </summary>
        private bool shouldShowBackButton;

        /// <summary>
        /// Backing value for the spinner. It is true while any present side is still searching or
        /// connecting, and false once all present sides are connected or Bluetooth is off.
        /// </summary>
        private bool shouldShowSpinner;

        /// <summary>
        /// Backing value for the detect step label, shared by both sides like the pair label.
        /// </summary>
        private MvxColor detectStepLabelTextColor = TEXT_COLOR_STEP_NOT_RUN;

        /// <summary>
        /// Backing value for the connect step label. In single-sided mode it stays grey while the
        /// state is Connecting and turns black on Connected.
        /// </summary>
        private MvxColor connectStepLabelTextColor = TEXT_COLOR_STEP_NOT_RUN;

        /// <summary>
        /// The six per-side result flags that follow (paired, detected, connected for right and
        /// left) feed the icon properties. Each setter also raises change for the matching icon, so
        /// the tick or cross image follows the flag.
        /// </summary>
        private bool isRightSoundProcessorPaired;

        private bool isLeftSoundProcessorPaired;

        private bool isRightSoundProcessorDetected;

        private bool isLeftSoundProcessorDetected;

        private bool isRightSoundProcessorConnected;

        private bool isLeftSoundProcessorConnected;

        /// <summary>
        /// The six "StateCheckEnabled" flags for pair, detect and connect on each side are separate
        /// from the result flags. HideDiagnosticStatusTicks clears all six while leaving the result
        /// flags untouched.
        /// </summary>
        private bool isPairedRightStateCheckEnabled;

        private bool isPairedLeftStateCheckEnabled;

        private bool isDetectRightStateCheckEnabled;

        private bool isDetectLeftStateCheckEnabled;

        private bool isConnectRightStateCheckEnabled;

        private bool isConnectLeftStateCheckEnabled;

        /// <summary>
        /// Copied from the navigation parameter in Prepare. When true, ClearAndClose first
        /// navigates to SelectConnectionModeViewModel with the Main presentation hint, and then
        /// closes this view model.
        /// </summary>
        private bool shouldGoToSelectionConnectionView;

        /// <summary>
        /// Resolved in the constructor and used for every forward navigation and for closing this
        /// view model.
        /// </summary>
        private IMvxNavigationService navigationService;

        #endregion

        //**************************************************************************************
        //** Constructor

        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="GuidedConnectViewModel" /> class.
        /// </summary>
        public GuidedConnectViewModel()
        {
            // Both services come from the MvvmCross IoC container, not from constructor
            // parameters. They must be registered before this view model is created.
            this.navigationService = IoCProvider.Resolve<IMvxNavigationService>();

            this.diagnostics = IoCProvider.Resolve<IConnectionService>() as ISupportsDiagnostic;
            // The timer's Timeout event drives the delayed error analysis. Later code removes this
            // handler and adds it back before arming, which keeps a single subscription even after
            // the Bluetooth-off path removed it.
            this.diagnosticTimer = new DiscardableTimer();
            this.diagnosticTimer.Timeout += this.HandleDiagnosticTimerElapsed;

            // Register for notifications
            this.diagnostics.BluetoothStateChanged += this.HandleBluetoothStateChanged;
            // Both the state handler and the initialization pass take
            // soundProcessorStateChangedLock. An event arriving during the background
            // initialization therefore waits rather than interleaving its updates.
            this.diagnostics.SoundProcessorStateChanged += this.HandleSoundProcessorStateChanged;

            // The first evaluation runs on the thread pool, so the constructor returns before any
            // diagnostics are queried. Property changes from that pass are raised from the
            // background thread.
            Task.Run(() => { this.InitializeOnEnterOrBluetoothStateChange(); });
        }

        #endregion

        //**************************************************************************************
        //** IViewModel

        #region IViewModel

        /// <summary>
        ///     The prepare method sets all loaded parameters from navigation service calls
        /// </summary>
        /// <param name="parameter">Injected parameter object.</param>
        public override void Prepare(NavigationParameterGoToView parameter) {
            // The parameter is dereferenced directly, so navigating here requires a non-null
            // NavigationParameterGoToView. Both flags are read later by the auto-close path.
            this.shouldGoToPagingViewAfterConnect = parameter.ShouldGoToPagingViewAfterConnect;
            this.shouldGoToSelectionConnectionView = parameter.ShouldGoToSelectionConnectionView;
        }

        #endregion

        //**************************************************************************************
        //** Properties

        #region Properties

        #region Button binding

        public IMvxAsyncCommand CloseCommand {
            get {
                // A new command is built on each read. Executing it runs the same close sequence
                // as auto-close, including the optional navigation to the connection mode
                // selection.
                return new MvxAsyncCommand(async () => {
                    await this.ClearAndClose();
                });
            }
        }

        public IMvxAsyncCommand GoToDetectViewCommand {
            get {
                // The `??` creates the command only on the first read, so the same instance is
                // returned afterwards. It navigates to DetectViewModel with no parameter.
                this.goToDetectViewCommand = this.goToDetectViewCommand ?? new MvxAsyncCommand(async () => {
                    await this.navigationService.Navigate<DetectViewModel>();
                });
                return this.goToDetectViewCommand;
            }
        }

        #endregion

        #region Device Status

        public bool HasLeftSoundProcessor {
            // These device-status getters query the service on every read and are never raised as
            // changed in this class. Bound views see new values only when they are read again.
            get { return this.diagnostics.IsSoundProcessorPresentOnSide(Side.Left); }
        }

        public bool HasRightSoundProcessor {
            get { return this.diagnostics.IsSoundProcessorPresentOnSide(Side.Right); }
        }

        public bool IsBluetoothOn {
            // Reads the service each time. StatusLabelText and the initialization pass call
            // IsBluetoothEnabled directly rather than going through this property.
            get { return this.diagnostics.IsBluetoothEnabled(); }
        }

        public bool IsRightSoundProcessorPaired {
            get {
                return this.isRightSoundProcessorPaired;
            }
            // Raises both the flag and PairedStateRightIcon, because the icon getter derives its
            // file name from this flag.
            private set {
                this.isRightSoundProcessorPaired = value;
                this.RaisePropertyChanged(() => this.IsRightSoundProcessorPaired);
                this.RaisePropertyChanged(() => this.PairedStateRightIcon);
            }
        }

        public bool IsLeftSoundProcessorPaired {
            get {
                return this.isLeftSoundProcessorPaired;
            }
            private set {
                this.isLeftSoundProcessorPaired = value;
                this.RaisePropertyChanged(() => this.IsLeftSoundProcessorPaired);
                this.RaisePropertyChanged(() => this.PairedStateLeftIcon);
            }
        }

        public bool IsRightSoundProcessorDetected {
            get {
                return this.isRightSoundProcessorDetected;
            }
            private set {
                this.isRightSoundProcessorDetected = value;
                this.RaisePropertyChanged(() => this.IsRightSoundProcessorDetected);
                this.RaisePropertyChanged(() => this.DetectedStateRightIcon);
            }
        }

        public bool IsLeftSoundProcessorDetected {
            get {
                return this.isLeftSoundProcessorDetected;
            }
            private set {
                this.isLeftSoundProcessorDetected = value;
                this.RaisePropertyChanged(() => this.IsLeftSoundProcessorDetected);
                this.RaisePropertyChanged(() => this.DetectedStateLeftIcon);
            }
        }

        public bool IsRightSoundProcessorConnected {
            get {
                return this.isRightSoundProcessorConnected;
            }
            private set {
                this.isRightSoundProcessorConnected = value;
                this.RaisePropertyChanged(() => this.IsRightSoundProcessorConnected);
                this.RaisePropertyChanged(() => this.ConnectionCompletedStateRightIcon);
            }
        }

        public bool IsLeftSoundProcessorConnected {
            get {
                return this.isLeftSoundProcessorConnected;
            }
            private set {
                this.isLeftSoundProcessorConnected = value;
                this.RaisePropertyChanged(() => this.IsLeftSoundProcessorConnected);
                this.RaisePropertyChanged(() => this.ConnectionCompletedStateLeftIcon);
            }
        }

        /// <summary>
        ///     Returns true if sound processors are present on both sides.
        /// </summary>
        public bool IsBilaterlMode {
            // True only when both sides report a sound processor present. For example, right
            // present and left absent gives false.
            get { return this.HasLeftSoundProcessor && this.HasRightSoundProcessor; }
        }

        /// <summary>
        /// Raises only its own property. No icon depends on these check-enabled flags.
        /// </summary>
        public bool IsPairedRightStateCheckEnabled {
            get {
                return this.isPairedRightStateCheckEnabled;
            }
            private set {
                this.isPairedRightStateCheckEnabled = value;
                this.RaisePropertyChanged(() => this.IsPairedRightStateCheckEnabled);
            }
        }

        public bool IsPairedLeftStateCheckEnabled {
            get {
                return this.isPairedLeftStateCheckEnabled;
            }
            private set {
                this.isPairedLeftStateCheckEnabled = value;
                this.RaisePropertyChanged(() => this.IsPairedLeftStateCheckEnabled);
            }
        }

        public bool IsDetectRightStateCheckEnabled {
            get {
                return this.isDetectRightStateCheckEnabled;
            }
            private set {
                this.isDetectRightStateCheckEnabled = value;
                this.RaisePropertyChanged(() => this.IsDetectRightStateCheckEnabled);
            }
        }

        public bool IsDetectLeftStateCheckEnabled {
            get {
                return this.isDetectLeftStateCheckEnabled;
            }
            private set {
                this.isDetectLeftStateCheckEnabled = value;
                this.RaisePropertyChanged(() => this.IsDetectLeftStateCheckEnabled);
            }
        }

        public bool IsConnectRightStateCheckEnabled {
            get {
                return this.isConnectRightStateCheckEnabled;
            }
            private set {
                this.isConnectRightStateCheckEnabled = value;
                this.RaisePropertyChanged(() => this.IsConnectRightStateCheckEnabled);
            }
        }

        public bool IsConnectLeftStateCheckEnabled {
            get {
                return this.isConnectLeftStateCheckEnabled;
            }
            private set {
                this.isConnectLeftStateCheckEnabled = value;
                this.RaisePropertyChanged(() => this.IsConnectLeftStateCheckEnabled);
            }
        }

        #endregion

        /// <summary>
        /// Besides the Show…View methods and RemoveAllErrorViews, the initialization pass and the
        /// timer handler set this from the bilateral connection result.
        /// </summary>
        public bool ShouldShowBackButton {
            get {
                return this.shouldShowBackButton;
            }
            private set {
                this.shouldShowBackButton = value;
                this.RaisePropertyChanged(() => this.ShouldShowBackButton);
            }
        }

        /// <summary>
        /// Set from several paths under two different locks. The last writer determines what the
        /// view shows.
        /// </summary>
        public bool ShouldShowSpinner {
            get {
                return this.shouldShowSpinner;
            }
            private set {
                this.shouldShowSpinner = value;
                this.RaisePropertyChanged(() => this.ShouldShowSpinner);
            }
        }

        #region Labels

        /// <summary>
        /// Recomputed on every read and raised as changed at the start of initialization and on
        /// every sound processor state event. It returns an empty string while Bluetooth is off.
        /// </summary>
        public string StatusLabelText {
            get {
                if (!this.diagnostics.IsBluetoothEnabled()) {
                    return string.Empty;
                }

                // Starts as Disconnected, so when no side is present the label reads as Searching.
                SoundProcessorState state = SoundProcessorState.Disconnected;

                // Both sides attached?
                if (this.HasBilateralSoundProcessors()) {
                    SoundProcessorState rightState = this.diagnostics.GetCurrentSoundProcessorState(Side.Right);
                    SoundProcessorState leftState = this.diagnostics.GetCurrentSoundProcessorState(Side.Left);

                    // In bilateral mode, either side Connecting gives Connecting, and Connected
                    // requires both sides. For example, right Connected and left Disconnected
                    // leaves Disconnected, so Searching is shown.
                    if (rightState == SoundProcessorState.Connecting || leftState == SoundProcessorState.Connecting) {
                        state = SoundProcessorState.Connecting;
                    }
                    else if (rightState == SoundProcessorState.Connected && leftState == SoundProcessorState.Connected) {
                        state = SoundProcessorState.Connected;
                    }
                }
                // Right Soundprocessor attached?
                else if (this.diagnostics.IsSoundProcessorPresentOnSide(Side.Right)) {
                    // When only one side is present, right is checked first. Left is used only
                    // when right is absent.
                    state = this.diagnostics.GetCurrentSoundProcessorState(Side.Right);
                }
                // Left soundprocessor attached?
                else if (this.diagnostics.IsSoundProcessorPresentOnSide(Side.Left)) {
                    state = this.diagnostics.GetCurrentSoundProcessorState(Side.Left);
                }

                if (state == SoundProcessorState.Disconnected) {
                    return TextSource.GetText("MainScreen.ConnectStatus.Searching");
                }
                else if (state == SoundProcessorState.Connecting)
                {
                    return TextSource.GetText("MainScreen.ConnectStatus.Connecting");
                }
                else if (state == SoundProcessorState.Connected)
                {
                    return TextSource.GetText("MainScreen.ConnectStatus.Connected");
                }
                // Reached for any state other than Disconnected, Connecting or Connected, which
                // shows no status text.
                return string.Empty;
            }
        }

        /// <summary>
        /// These label properties look up localized text from TextSource by key on every read and
        /// raise no change notifications.
        /// </summary>
        public string BluetoothStateText { get { return TextSource.GetText("Connect.Troubleshooting.BluetoothState"); } }

        public string BluetoothOffText { get { return TextSource.GetText("Notification.Bluetooth.On"); } }

        public string BluetoothOffAllowNewConnectionTextIosOnly { get { return TextSource.GetText("Notification.Bluetooth.AllowNewConnections"); } }

        public string PairingStateText { get { return TextSource.GetText("Connect.Troubleshooting.Paired"); } }

        public string PairFailReminderInfoText { get { return TextSource.GetText("Connect.Troubleshooting.PairFail.Reminder"); } }

        public string PairFailRestartSoundProcessorText { get { return TextSource.GetText("Pairing.Fail01.Description"); } }

        public string PairFailText { get { return TextSource.GetText("Pairing.Fail.Title"); } }

        public string PairFailButtonShowMeHowText { get { return TextSource.GetText("Connect.Troubleshooting.PairFail.ShowMe.Text"); } }

        public string PairFailButtonShowMeHowLinkAndroid { get { return TextSource.GetText("Connect.Troubleshooting.PairFail.ShowMeAndroid.Link"); } }

        /// <summary>
        /// Returns the key itself instead of looked-up text. ShowMeHowTapCommand passes whatever
        /// string it receives through TextSource.GetText before opening it.
        /// </summary>
        public string PairFailButtonShowMeHowLinkIos { get { return "Connect.Troubleshooting.PairFail.ShowMeiOS.Link"; } }

        /// <summary>
        /// A new command is built on each read, and IMvxWebBrowserTask is resolved on each
        /// execution. The command parameter is a text key, and its looked-up value is the page
        /// handed to ShowWebPage.
        /// </summary>
        public ICommand ShowMeHowTapCommand { get { return new MvxCommand<string>((key) => { var task = IoCProvider.Resolve<IMvxWebBrowserTask>(); task.ShowWebPage(TextSource.GetText(key)); }); } }

        public IMvxAsyncCommand RetryCommand {
            get {
                // The cast requires the diagnostics object to be the concrete ConnectionService,
                // or an InvalidCastException is thrown. All sound processors are unpaired before
                // navigating to DetectViewModel, so detection starts from an unpaired state.
                return new MvxAsyncCommand(async () => {
                    ((ConnectionService) this.diagnostics).UnPairAllSoundProcessors();
                    await this.navigationService.Navigate<DetectViewModel>();
                });
            }
        }

        public string PairFailButtonRetryText { get { return TextSource.GetText("Connect.Troubleshooting.PairFail.Retry"); } }

        public string DetectStateText { get { return TextSource.GetText("Connect.Troubleshooting.Detected"); } }

        public string DetectFailInfoText { get { return TextSource.GetText("Connect.Troubleshooting.DetectFail.Info"); } }

        public string ConnectionCompleteStateText { get { return TextSource.GetText("Connect.Troubleshooting.Complete"); } }

        public string BilateralOnlyOneConnectedInfoText { get { return TextSource.GetText("Connect.Troubleshooting.DetectBilateralOnlyOne"); } }

        public string BilateralOnlyOneConnectedButtonText { get { return TextSource.GetText("Connect.Troubleshooting.DetectBilateralFail.Continue"); } }

        public string OrText { get { return TextSource.GetText("FirstTimeView.GettingStarted.Or"); } }

        #endregion

        #region Icons

        /// <summary>
        /// Each icon maps its result flag through GetIconDependingOnState. The result-flag setters
        /// raise these icon properties, so the icons need no setters of their own.
        /// </summary>
        public string PairedStateRightIcon { get { return this.GetIconDependingOnState(this.IsRightSoundProcessorPaired); } }

        public string PairedStateLeftIcon { get { return this.GetIconDependingOnState(this.IsLeftSoundProcessorPaired); } }

        public string DetectedStateRightIcon { get { return this.GetIconDependingOnState(this.IsRightSoundProcessorDetected); } }

        public string DetectedStateLeftIcon { get { return this.GetIconDependingOnState(this.IsLeftSoundProcessorDetected); } }

        public string ConnectionCompletedStateRightIcon { get { return this.GetIconDependingOnState(this.IsRightSoundProcessorConnected); } }

        public string ConnectionCompletedStateLeftIcon { get { return this.GetIconDependingOnState(this.IsLeftSoundProcessorConnected); } }

        #endregion

        #region Error Views

        /// <summary>
        /// The six error-view flags have plain private setters with no notification. Every writer
        /// sets them together and then calls RaiseErrorViewsPropertyChangedEvent, so a new writer
        /// must do the same.
        /// </summary>
        public bool ShowBluetoothOfErrorView { get; private set; }

        public bool ShowSoundProcessorNotPairedErrorView { get; private set; }

        /// <summary> Error view information
        /// </summary>
        public bool ShowSoundProcessorNotDetectedErrorView { get; private set; }

        /// <summary> Error view information
        /// </summary>
        public bool ShowOneSoundProcessorFailedOneOkErrorView { get; private set; }

        /// <summary> Error view information
        /// </summary>
        public bool ShowOneSoundProcessorNotPairedOneNotDetectedErrorView { get; private set; }

        /// <summary> Error view information
        /// </summary>
        public bool ShowOneSoundProcessorConnectedOneNotPairedErrorView { get; private set; }

        #endregion

        #region Status Label Text Color

        public MvxColor BluetoothStepLabelTextColor {
            get { return this.bluetoothStepLabelTextColor; }
            private set {
                this.bluetoothStepLabelTextColor = value;
                this.RaisePropertyChanged(() => this.BluetoothStepLabelTextColor);
            }
        }

        /// <summary>
        /// Unlike the other step colors, this one has a public setter, so bound views or other code
        /// can also change it.
        /// </summary>
        public MvxColor PairStepLabelTextColor {
            get { return this.pairStepLabelTextColor; }
            set {
                this.pairStepLabelTextColor = value;
                this.RaisePropertyChanged(() => this.PairStepLabelTextColor);
            }
        }

        public MvxColor DetectStepLabelTextColor {
            get { return this.detectStepLabelTextColor; }
            private set {
                this.detectStepLabelTextColor = value;
                this.RaisePropertyChanged(() => this.DetectStepLabelTextColor);
            }
        }

        public MvxColor ConnectStepLabelTextColor {
            get { return this.connectStepLabelTextColor; }
            private set {
                this.connectStepLabelTextColor = value;
                this.RaisePropertyChanged(() => this.ConnectStepLabelTextColor);
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Detaches all three handlers and discards pending timer timeouts, so no event or timeout
        /// updates this view model after it closes. ClearAndClose calls it before closing.
        /// </summary>
        public override void Clear() {
            this.diagnostics.BluetoothStateChanged -= this.HandleBluetoothStateChanged;
            this.diagnostics.SoundProcessorStateChanged -= this.HandleSoundProcessorStateChanged;
            this.diagnosticTimer.Timeout -= this.HandleDiagnosticTimerElapsed;
            this.diagnosticTimer.DiscardOldTimeouts();
        }

        /// <summary> Handles the event BluetoothStateChanged </summary>
        private void HandleBluetoothStateChanged(object sender, EventArgs e) {
            // A Bluetooth change reruns the whole initialization synchronously on whatever thread
            // raised the event, under soundProcessorStateChangedLock.
            this.InitializeOnEnterOrBluetoothStateChange();
        }

        /// <summary>
        /// Same test as IsBilaterlMode, made directly on the service. It is checked on every event
        /// and timer tick, so the mode can change between calls.
        /// </summary>
        private bool HasBilateralSoundProcessors() {
            return this.diagnostics.IsSoundProcessorPresentOnSide(Side.Right) && this.diagnostics.IsSoundProcessorPresentOnSide(Side.Left);
        }

        /// <summary>
        /// Queries both sides afresh on every call. Only the single-sided timer path uses it, to
        /// keep waiting while a connection is in progress.
        /// </summary>
        private bool IsAnySoundProcessorConnecting() {
            return (this.diagnostics.GetCurrentSoundProcessorState(Side.Right) == SoundProcessorState.Connecting || this.diagnostics.GetCurrentSoundProcessorState(Side.Left) == SoundProcessorState.Connecting);
        }

        /// <summary>
        /// True if either side is Connected. The bilateral timer analysis uses it to tell a
        /// one-good-one-failed situation from a total failure.
        /// </summary>
        private bool IsAnySoundProcessorConnected() {
            return (this.diagnostics.GetCurrentSoundProcessorState(Side.Right) == SoundProcessorState.Connected || this.diagnostics.GetCurrentSoundProcessorState(Side.Left) == SoundProcessorState.Connected);
        }

        /// <summary>
        /// Hides the step ticks only. The paired, detected and connected values remain, so a later
        /// pass that sets a check flag again shows the previous result until that result is
        /// updated.
        /// </summary>
        private void HideDiagnosticStatusTicks() {
            this.IsPairedRightStateCheckEnabled = false;
            this.IsPairedLeftStateCheckEnabled = false;
            this.IsDetectRightStateCheckEnabled = false;
            this.IsDetectLeftStateCheckEnabled = false;
            this.IsConnectLeftStateCheckEnabled = false;
            this.IsConnectRightStateCheckEnabled = false;
        }

        /// <summary>
        /// Of the Show…View methods, only this one also stops the spinner. With Bluetooth off,
        /// nothing further is expected until the Bluetooth state changes.
        /// </summary>
        private void ShowBluetoothOffView() {
            this.ShouldShowBackButton = true;
            this.ShouldShowSpinner = false;
            this.ShowSoundProcessorNotPairedErrorView = false;
            this.ShowSoundProcessorNotDetectedErrorView = false;
            this.ShowOneSoundProcessorFailedOneOkErrorView = false;
            this.ShowOneSoundProcessorNotPairedOneNotDetectedErrorView = false;
            this.ShowOneSoundProcessorConnectedOneNotPairedErrorView = false;
            this.ShowBluetoothOfErrorView = true;
            this.RaiseErrorViewsPropertyChangedEvent();
        }

        /// <summary>
        /// Each Show…View method sets exactly one of the six error flags true and the other five
        /// false, shows the back button, and raises all six flags. This keeps at most one error
        /// panel visible.
        /// </summary>
        private void ShowSoundProcessorNotPairedView() {
            this.ShouldShowBackButton = true;
            this.ShowSoundProcessorNotDetectedErrorView = false;
            this.ShowOneSoundProcessorFailedOneOkErrorView = false;
            this.ShowBluetoothOfErrorView = false;
            this.ShowOneSoundProcessorNotPairedOneNotDetectedErrorView = false;
            this.ShowOneSoundProcessorConnectedOneNotPairedErrorView = false;
            this.ShowSoundProcessorNotPairedErrorView = true;
            this.RaiseErrorViewsPropertyChangedEvent();
        }

        private void ShowSoundProcessorNotDetectedView() {
            this.ShouldShowBackButton = true;
            this.ShowOneSoundProcessorFailedOneOkErrorView = false;
            this.ShowBluetoothOfErrorView = false;
            this.ShowSoundProcessorNotPairedErrorView = false;
            this.ShowOneSoundProcessorNotPairedOneNotDetectedErrorView = false;
            this.ShowOneSoundProcessorConnectedOneNotPairedErrorView = false;
            this.ShowSoundProcessorNotDetectedErrorView = true;
            this.RaiseErrorViewsPropertyChangedEvent();
        }

        private void ShowOneSoundProcessorFailedOneOkView() {
            this.ShouldShowBackButton = true;
            this.ShowBluetoothOfErrorView = false;
            this.ShowSoundProcessorNotPairedErrorView = false;
            this.ShowSoundProcessorNotDetectedErrorView = false;
            this.ShowOneSoundProcessorNotPairedOneNotDetectedErrorView = false;
            this.ShowOneSoundProcessorConnectedOneNotPairedErrorView = false;
            this.ShowOneSoundProcessorFailedOneOkErrorView = true;
            this.RaiseErrorViewsPropertyChangedEvent();
        }

        private void ShowOneSoundProcessorNotPairedOneNotDetectedView() {
            this.ShouldShowBackButton = true;
            this.ShowBluetoothOfErrorView = false;
            this.ShowSoundProcessorNotPairedErrorView = false;
            this.ShowSoundProcessorNotDetectedErrorView = false;
            this.ShowOneSoundProcessorConnectedOneNotPairedErrorView = false;
            this.ShowOneSoundProcessorFailedOneOkErrorView = false;
            this.ShowOneSoundProcessorNotPairedOneNotDetectedErrorView = true;
            this.RaiseErrorViewsPropertyChangedEvent();
        }

        private void ShowOneSoundProcessorConnectedOneNotPairedView() {
            this.ShouldShowBackButton = true;
            this.ShowBluetoothOfErrorView = false;
            this.ShowSoundProcessorNotPairedErrorView = false;
            this.ShowSoundProcessorNotDetectedErrorView = false;
            this.ShowOneSoundProcessorNotPairedOneNotDetectedErrorView = false;
            this.ShowOneSoundProcessorFailedOneOkErrorView = false;
            this.ShowOneSoundProcessorConnectedOneNotPairedErrorView = true;
            this.RaiseErrorViewsPropertyChangedEvent();
        }

        /// <summary>
        /// Clears every error flag and hides the back button. The timer's all-connected branch sets
        /// the back button true again after calling this.
        /// </summary>
        private void RemoveAllErrorViews() {
            this.ShouldShowBackButton = false;
            this.ShowBluetoothOfErrorView = false;
            this.ShowSoundProcessorNotPairedErrorView = false;
            this.ShowSoundProcessorNotDetectedErrorView = false;
            this.ShowOneSoundProcessorFailedOneOkErrorView = false;
            this.ShowOneSoundProcessorNotPairedOneNotDetectedErrorView = false;
            this.ShowOneSoundProcessorConnectedOneNotPairedErrorView = false;
            this.RaiseErrorViewsPropertyChangedEvent();
        }

        /// <summary>
        /// Raises all six flags whether or not each one changed, so a binding never holds a stale
        /// panel after a switch.
        /// </summary>
        private void RaiseErrorViewsPropertyChangedEvent() {
            this.RaisePropertyChanged(() => this.ShowBluetoothOfErrorView);
            this.RaisePropertyChanged(() => this.ShowSoundProcessorNotPairedErrorView);
            this.RaisePropertyChanged(() => this.ShowSoundProcessorNotDetectedErrorView);
            this.RaisePropertyChanged(() => this.ShowOneSoundProcessorFailedOneOkErrorView);
            this.RaisePropertyChanged(() => this.ShowOneSoundProcessorNotPairedOneNotDetectedErrorView);
            this.RaisePropertyChanged(() => this.ShowOneSoundProcessorConnectedOneNotPairedErrorView);
        }

        /// <summary>
        /// true maps to "green_tick.png" and false to "red_cross.png". These are the only two icon
        /// files this class refers to.
        /// </summary>
        private string GetIconDependingOnState(bool state) {
            return (state) ? "green_tick.png" : "red_cross.png";
        }

        private void InitializeOnEnterOrBluetoothStateChange() {
            // Shares its lock with HandleSoundProcessorStateChanged, so the background start-up
            // pass and state events run one at a time.
            lock (soundProcessorStateChangedLock) {
                // Ticks are hidden and colors reset to grey first. Each pass then re-derives the
                // step display from the current service state rather than from earlier values.
                this.HideDiagnosticStatusTicks();
                this.SetTextColorStatusToDefault();

                // With Bluetooth off, the timer handler is detached and pending timeouts
                // discarded, so no stale analysis replaces the Bluetooth-off view. The Bluetooth
                // label turns red and the pass ends.
                if (!this.diagnostics.IsBluetoothEnabled()) {
                    this.diagnosticTimer.Timeout -= this.HandleDiagnosticTimerElapsed;
                    this.diagnosticTimer.DiscardOldTimeouts();

                    this.BluetoothStepLabelTextColor = TEXT_COLOR_STEP_FAILED;
                    this.ShowBluetoothOffView();
                    return;
                }

                // Removing before adding keeps exactly one handler attached, whether or not the
                // Bluetooth-off branch removed it earlier.
                this.diagnosticTimer.Timeout -= this.HandleDiagnosticTimerElapsed;
                this.diagnosticTimer.Timeout += this.HandleDiagnosticTimerElapsed;

                this.BluetoothStepLabelTextColor = TEXT_COLOR_STEP_SUCCEDED;
                this.RemoveAllErrorViews();
                // Raised here because StatusLabelText returns an empty string while Bluetooth is
                // off and now has text to show.
                this.RaisePropertyChanged(() => this.StatusLabelText);

                // Turns each shared step label black if any side passes that step, before the
                // per-side ticks are set below.
                this.SetTextColorStatusSucceededIfApplicable();

                // Both sides attached?
                if (this.HasBilateralSoundProcessors()) {
                    // In bilateral mode these checks only set flags to true. A side that is not
                    // yet paired, detected or connected keeps its earlier value with its tick
                    // hidden, until the timer or a state event updates it.
                    if (this.diagnostics.IsSoundProcessorPairedOnSide(Side.Right)) {
                        this.IsRightSoundProcessorPaired = true;
                        this.IsPairedRightStateCheckEnabled = true;
                    }

                    if (this.diagnostics.IsSoundProcessorDetectedOnSide(Side.Right)) {
                        this.IsRightSoundProcessorDetected = true;
                        this.IsDetectRightStateCheckEnabled = true;
                    }

                    // A side that is not connected arms the timer, and the left check may arm it
                    // again. A fully connected pair arms nothing, so no error analysis follows.
                    if (this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Right)) {
                        this.IsRightSoundProcessorConnected = true;
                        this.IsConnectRightStateCheckEnabled = true;
                    }
                    else {
                        // When SoundProcessors are all found or on, then timeout is needed to check state.
                        this.diagnosticTimer.SetTimeoutAndDiscardOldTimeouts(TimeSpan.FromMilliseconds(DIAGNOSTIC_TIMEOUT_IN_MS));
                    }

                    if (this.diagnostics.IsSoundProcessorPairedOnSide(Side.Left)) {
                        this.IsLeftSoundProcessorPaired = true;
                        this.IsPairedLeftStateCheckEnabled = true;
                    }

                    if (this.diagnostics.IsSoundProcessorDetectedOnSide(Side.Left)) {
                        this.IsLeftSoundProcessorDetected = true;
                        this.IsDetectLeftStateCheckEnabled = true;
                    }

                    if (this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Left)) {
                        this.IsLeftSoundProcessorConnected = true;
                        this.IsConnectLeftStateCheckEnabled = true;
                    }
                    else {
                        // When SoundProcessors are all found or on, then timeout is needed to check state.
                        this.diagnosticTimer.SetTimeoutAndDiscardOldTimeouts(TimeSpan.FromMilliseconds(DIAGNOSTIC_TIMEOUT_IN_MS));
                    }

                    // The spinner runs while either side is unconnected. The back button appears
                    // only when both are connected, so partial success keeps the user on this
                    // screen.
                    this.ShouldShowSpinner = !this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Right) || !this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Left);
                    this.ShouldShowBackButton = this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Right) && this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Left);
                }
                else {
                    // Single sided
                    if (this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Right) || this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Left)) {
                        // Called without being awaited, so any navigation or close it starts
                        // continues after this pass returns and the lock is released. It closes
                        // only if IsOkAutoCloseAfterConnectComplete agrees.
                        this.HandleSoundProcessorConnectedAsync();
                    }
                    else {
                        // when SoundProcessors are all found or on, then the Diagnosetick is needed to check the state
                        this.ShouldShowSpinner = true;

                        // Nothing is connected, so the spinner shows and the timer is armed. If no
                        // Connected event arrives in time, HandleDiagnosticTimerElapsed decides
                        // which step failed.
                        this.diagnosticTimer.SetTimeoutAndDiscardOldTimeouts(TimeSpan.FromMilliseconds(DIAGNOSTIC_TIMEOUT_IN_MS));
                    }
                }
            }
        }

        /// <summary>
        ///     Sets all TextColor Status labels to TEXT_COLOR_STEP_NOT_RUN.
        /// </summary>
        private void SetTextColorStatusToDefault() {
            // Resets all four step labels, including Bluetooth, which the initialization pass sets
            // again immediately afterwards.
            this.BluetoothStepLabelTextColor = TEXT_COLOR_STEP_NOT_RUN;
            this.PairStepLabelTextColor = TEXT_COLOR_STEP_NOT_RUN;
            this.DetectStepLabelTextColor = TEXT_COLOR_STEP_NOT_RUN;
            this.ConnectStepLabelTextColor = TEXT_COLOR_STEP_NOT_RUN;
        }

        /// <summary>
        ///     Sets all TextColor Status labels to TEXT_COLOR_STEP_SUCCEDED if applicable.
        /// </summary>
        private void SetTextColorStatusSucceededIfApplicable() {
            // The labels are shared by both sides, and any passing side turns a label black. This
            // method never sets red. For example, right paired and left unpaired still gives a
            // black pair label.
            if (this.diagnostics.IsSoundProcessorPairedOnSide(Side.Right)) this.PairStepLabelTextColor = TEXT_COLOR_STEP_SUCCEDED;
            if (this.diagnostics.IsSoundProcessorDetectedOnSide(Side.Right)) this.DetectStepLabelTextColor = TEXT_COLOR_STEP_SUCCEDED;
            if (this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Right)) this.ConnectStepLabelTextColor = TEXT_COLOR_STEP_SUCCEDED;
            if (this.diagnostics.IsSoundProcessorPairedOnSide(Side.Left)) this.PairStepLabelTextColor = TEXT_COLOR_STEP_SUCCEDED;
            if (this.diagnostics.IsSoundProcessorDetectedOnSide(Side.Left)) this.DetectStepLabelTextColor = TEXT_COLOR_STEP_SUCCEDED;
            if (this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Left)) this.ConnectStepLabelTextColor = TEXT_COLOR_STEP_SUCCEDED;
        }

        ///<summary>
        /// Handles the sound processor state changed.
        ///</summary>
        private void HandleSoundProcessorStateChanged(object sender, SoundProcessorStateChangedEventArgs e) {
            // Runs under the same lock as the initialization pass. Every event first refreshes the
            // status label, then branches on bilateral versus single-sided mode.
            lock (soundProcessorStateChangedLock) {
                this.RaisePropertyChanged(() => this.StatusLabelText);

                // Both sides attached?
                if (this.HasBilateralSoundProcessors()) {
                    // Start the timer when bluetooth is on. Treat bilatreal differently, SoundProcessorStateChanged will need to start
                    if (this.diagnostics.IsBluetoothEnabled()) {
                        this.diagnosticTimer.Timeout -= this.HandleDiagnosticTimerElapsed;
                        this.diagnosticTimer.Timeout += this.HandleDiagnosticTimerElapsed;
                        // In bilateral mode every event re-arms the timer while Bluetooth is on,
                        // including Connected events. The analysis therefore re-runs about 10
                        // seconds after the last event.
                        this.diagnosticTimer.SetTimeoutAndDiscardOldTimeouts(TimeSpan.FromMilliseconds(DIAGNOSTIC_TIMEOUT_IN_MS));
                    }

                    // Remove connected sideactive status after a disconnected sideevent.
                    if (e.State == SoundProcessorState.Disconnected && this.diagnostics.IsBluetoothEnabled()) {
                        // A disconnect on one side clears that side's results and ticks, resets
                        // the shared labels to grey and restarts the spinner. The other side's
                        // results are kept.
                        this.RemoveAllErrorViews();
                        this.ShouldShowSpinner = true;
                        // Only the side named in the event is cleared. Connecting or Connected
                        // events for the same side then set its flags again below.
                        if (e.Side == Side.Right) {
                            this.IsRightSoundProcessorPaired = false;
                            this.IsPairedRightStateCheckEnabled = false;
                            this.IsRightSoundProcessorDetected = false;
                            this.IsDetectRightStateCheckEnabled = false;
                            this.IsRightSoundProcessorConnected = false;
                            this.IsConnectRightStateCheckEnabled = false;
                        }
                        if (e.Side == Side.Left) {
                            this.IsLeftSoundProcessorPaired = false;
                            this.IsPairedLeftStateCheckEnabled = false;
                            this.IsLeftSoundProcessorDetected = false;
                            this.IsDetectLeftStateCheckEnabled = false;
                            this.IsLeftSoundProcessorConnected = false;
                            this.IsConnectLeftStateCheckEnabled = false;
                        }
                        // The shared labels go grey even when the other side is still connected. A
                        // later event or the timer's SetTextColorStatusSucceededIfApplicable turns
                        // them black again.
                        this.PairStepLabelTextColor = TEXT_COLOR_STEP_NOT_RUN;
                        this.DetectStepLabelTextColor = TEXT_COLOR_STEP_NOT_RUN;
                        this.ConnectStepLabelTextColor = TEXT_COLOR_STEP_NOT_RUN;
                    }

                    // See what changed. Event conditions: Change on Right or Left?
                    if (e.Side == Side.Right) //Right
                    {
                        // Connecting implies the right side is already paired and detected, so
                        // both steps are marked passed without querying the service. The connect
                        // step is marked only on Connected.
                        if (e.State == SoundProcessorState.Connecting || e.State == SoundProcessorState.Connected) {
                            this.IsRightSoundProcessorPaired = true;
                            this.IsPairedRightStateCheckEnabled = true;
                            this.PairStepLabelTextColor = TEXT_COLOR_STEP_SUCCEDED;

                            this.IsRightSoundProcessorDetected = true;
                            this.IsDetectRightStateCheckEnabled = true;
                            this.DetectStepLabelTextColor = TEXT_COLOR_STEP_SUCCEDED;

                            this.RemoveAllErrorViews();

                            if (e.State == SoundProcessorState.Connected) {
                                // The spinner is computed from the service state for both sides.
                                // With one side still unconnected it keeps running after this side
                                // connects.
                                this.ShouldShowSpinner = !this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Right) || !this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Left);
                                this.IsRightSoundProcessorConnected = true;
                                this.IsConnectRightStateCheckEnabled = true;
                                this.ConnectStepLabelTextColor = TEXT_COLOR_STEP_SUCCEDED;

                                // Not awaited. It closes the screen only once
                                // IsOkAutoCloseAfterConnectComplete sees both sides connected.
                                this.HandleSoundProcessorConnectedAsync();
                            }
                        }
                    }
                    else if (e.Side == Side.Left) // Left
                    {
                        // Mirrors the right-side handling for the left side, using the same shared
                        // step labels.
                        if (e.State == SoundProcessorState.Connecting || e.State == SoundProcessorState.Connected) {
                            this.IsLeftSoundProcessorPaired = true;
                            this.IsPairedLeftStateCheckEnabled = true;
                            this.PairStepLabelTextColor = TEXT_COLOR_STEP_SUCCEDED;

                            this.IsLeftSoundProcessorDetected = true;
                            this.IsDetectLeftStateCheckEnabled = true;
                            this.DetectStepLabelTextColor = TEXT_COLOR_STEP_SUCCEDED;

                            this.RemoveAllErrorViews();

                            if (e.State == SoundProcessorState.Connected) {
                                this.ShouldShowSpinner = !this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Right) || !this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Left);
                                this.IsLeftSoundProcessorConnected = true;
                                this.IsConnectLeftStateCheckEnabled = true;
                                this.ConnectStepLabelTextColor = TEXT_COLOR_STEP_SUCCEDED;

                                this.HandleSoundProcessorConnectedAsync();
                            }
                        }
                    }
                }
                else
                {
                    // Single sided
                    // Disconnected
                    if (e.State == SoundProcessorState.Disconnected)
                    {
                        // A single-sided disconnect while Bluetooth is off changes nothing here.
                        // With Bluetooth on, the labels reset and the timer is re-armed for a
                        // fresh analysis.
                        if (this.diagnostics.IsBluetoothEnabled())
                        {
                            this.RemoveAllErrorViews();

                            // Disconnected while searching
                            this.ShouldShowSpinner = true;
                            this.PairStepLabelTextColor = TEXT_COLOR_STEP_NOT_RUN;
                            this.DetectStepLabelTextColor = TEXT_COLOR_STEP_NOT_RUN;
                            this.ConnectStepLabelTextColor = TEXT_COLOR_STEP_NOT_RUN;

                            // after a certain timeout, lets analyse what steps has gone wrong
                            this.diagnosticTimer.Timeout -= this.HandleDiagnosticTimerElapsed;
                            this.diagnosticTimer.Timeout += this.HandleDiagnosticTimerElapsed;
                            // The handler is removed and added back before arming because the
                            // Connecting or Connected branch below detaches it.
                            this.diagnosticTimer.SetTimeoutAndDiscardOldTimeouts(TimeSpan.FromMilliseconds(DIAGNOSTIC_TIMEOUT_IN_MS));
                        }
                    }
                    else if (e.State == SoundProcessorState.Connected || e.State == SoundProcessorState.Connecting)
                    {
                        // Connection/Connected
                        // when SoundProcessor is connecting or connected
                        this.diagnosticTimer.Timeout -= this.HandleDiagnosticTimerElapsed;
                        // Once connecting or connected, the timer handler is detached and pending
                        // timeouts discarded. No error analysis runs until a Disconnected event or
                        // a new initialization pass attaches it again.
                        this.diagnosticTimer.DiscardOldTimeouts();

                        // Connecting shows the spinner and leaves the connect label grey.
                        // Connected hides the spinner and turns the connect label black. Pair and
                        // detect are black in both cases.
                        this.ShouldShowSpinner = e.State == SoundProcessorState.Connecting;
                        this.PairStepLabelTextColor = TEXT_COLOR_STEP_SUCCEDED;
                        this.DetectStepLabelTextColor = TEXT_COLOR_STEP_SUCCEDED;
                        this.ConnectStepLabelTextColor = (e.State == SoundProcessorState.Connecting) ? TEXT_COLOR_STEP_NOT_RUN : TEXT_COLOR_STEP_SUCCEDED;

                        this.RemoveAllErrorViews();
                        if (e.State == SoundProcessorState.Connected)
                        {
                            // Only a Connected event can trigger the auto-close path in
                            // single-sided mode.
                            this.HandleSoundProcessorConnectedAsync();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the DiagnosticTimer elapsed timeout event.
        /// </summary> 
        private void HandleDiagnosticTimerElapsed(object sender, EventArgs e) {
            // This handler takes diagnosticProgressTimerLock, which differs from the lock held by
            // the initialization pass and the state handler. It therefore excludes only other
            // timer callbacks.
            lock (diagnosticProgressTimerLock) {
                this.SetTextColorStatusSucceededIfApplicable();


                // Bilateral connection?
                if (this.HasBilateralSoundProcessors()) {
                    // The pair tick is always shown in bilateral mode. The detect tick is shown
                    // only for a paired side when the service has paired-state information, and
                    // always otherwise. For example, right unpaired with that information hides
                    // the right detect tick.
                    this.IsPairedRightStateCheckEnabled = true;
                    this.IsRightSoundProcessorPaired = this.diagnostics.IsSoundProcessorPairedOnSide(Side.Right);
                    this.IsDetectRightStateCheckEnabled = this.diagnostics.HasInformationAboutPairedState() ? this.IsRightSoundProcessorPaired : true;
                    this.IsRightSoundProcessorDetected = this.diagnostics.IsSoundProcessorDetectedOnSide(Side.Right);
                    this.IsRightSoundProcessorConnected = this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Right);
                    // The connect tick is shown only when the side is both paired and detected. An
                    // unpaired or undetected side shows no connect result.
                    this.IsConnectRightStateCheckEnabled = this.IsRightSoundProcessorPaired && this.IsRightSoundProcessorDetected;

                    this.IsPairedLeftStateCheckEnabled = true;
                    this.IsLeftSoundProcessorPaired = this.diagnostics.IsSoundProcessorPairedOnSide(Side.Left);
                    this.IsDetectLeftStateCheckEnabled = this.diagnostics.HasInformationAboutPairedState() ? this.IsLeftSoundProcessorPaired : true;
                    this.IsLeftSoundProcessorDetected = this.diagnostics.IsSoundProcessorDetectedOnSide(Side.Left);
                    this.IsLeftSoundProcessorConnected = this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Left);
                    this.IsConnectLeftStateCheckEnabled = this.IsLeftSoundProcessorPaired && this.IsLeftSoundProcessorDetected;

                    /////// Error views \\\\\\\
                    //////////////////////////////

                    // not paired ---------->>
                    if (!this.diagnostics.IsSoundProcessorPairedOnSide(Side.Left) && !this.diagnostics.IsSoundProcessorPairedOnSide(Side.Right)) {
                        // The error choice is an ordered chain where the first match wins. The
                        // steps are: neither side paired, neither detected, one unpaired, one
                        // undetected, one unconnected, then all connected. Reordering the branches
                        // changes which panel appears.
                        this.ShowSoundProcessorNotPairedView();
                    }
                    // not detected ------->>
                    else if (!this.diagnostics.IsSoundProcessorDetectedOnSide(Side.Left) && !this.diagnostics.IsSoundProcessorDetectedOnSide(Side.Right)) {
                        // Neither side is detected. With paired-state information, an unpaired
                        // side gives the mixed not-paired/not-detected panel. For example, left
                        // paired and right unpaired gives the mixed panel, while both paired gives
                        // the plain not-detected panel.
                        if (this.diagnostics.HasInformationAboutPairedState()) {
                            if (!this.diagnostics.IsSoundProcessorPairedOnSide(Side.Left) || !this.diagnostics.IsSoundProcessorPairedOnSide(Side.Right)) this.ShowOneSoundProcessorNotPairedOneNotDetectedView();
                            else this.ShowSoundProcessorNotDetectedView();
                        }
                        else {
                            // Without paired-state information, pairing cannot be told apart from
                            // detection, so only the not-detected panel is shown.
                            this.ShowSoundProcessorNotDetectedView();
                        }
                    }
                    // not connected ---->>
                    else if (!this.diagnostics.IsSoundProcessorPairedOnSide(Side.Left) || !this.diagnostics.IsSoundProcessorPairedOnSide(Side.Right)) {
                        // Exactly one side is unpaired here, because both unpaired was caught
                        // first. For example, with left connected and right unpaired, the
                        // service's paired-state information gives the connected-one-not-paired
                        // panel; without it, the failed-one-ok panel is shown. If neither side is
                        // connected and there is no such information, no panel changes.
                        if (this.IsAnySoundProcessorConnected()) {
                            if (this.diagnostics.HasInformationAboutPairedState()) this.ShowOneSoundProcessorConnectedOneNotPairedView();
                            else this.ShowOneSoundProcessorFailedOneOkView();
                        }
                        else if (this.diagnostics.HasInformationAboutPairedState()) this.ShowOneSoundProcessorNotPairedOneNotDetectedView();
                    }
                    else if (!this.diagnostics.IsSoundProcessorDetectedOnSide(Side.Left) || !this.diagnostics.IsSoundProcessorDetectedOnSide(Side.Right)) {
                        // Both sides are paired but one is undetected. With the other side
                        // connected, the failed-one-ok panel is shown. If neither is connected,
                        // the not-detected panel appears only when paired-state information
                        // exists. The next branch, both paired and detected with one unconnected,
                        // also shows failed-one-ok.
                        if (this.IsAnySoundProcessorConnected()) this.ShowOneSoundProcessorFailedOneOkView();
                        else if (this.diagnostics.HasInformationAboutPairedState()) this.ShowSoundProcessorNotDetectedView();
                    }
                    else if (!this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Left) || !this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Right)) this.ShowOneSoundProcessorFailedOneOkView();
                    // all connected? -------->>
                    else if (this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Left) && this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Right)) {
                        // All checks passed. The spinner stops and errors clear, and the back
                        // button is set after RemoveAllErrorViews because that call hides it.
                        this.ShouldShowSpinner = false;
                        this.RemoveAllErrorViews();
                        this.ShouldShowBackButton = true;
                    }
                }
                else {
                    // Single sided
                    if (this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Right) || this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Left)) {
                        // All are connected
                        this.ShouldShowSpinner = false;

                        // In single-sided mode, any connected side counts as complete. The back
                        // button is restored after RemoveAllErrorViews hides it.
                        this.RemoveAllErrorViews();
                        this.ShouldShowBackButton = true;
                    }
                    else {
                        // Some step has failed. Lets analyse
                        if (this.IsAnySoundProcessorConnecting()) {
                            // its still connecting
                            this.ShouldShowSpinner = true;
                            // While a connection is still in progress, the handler keeps the
                            // spinner and returns without choosing an error. The next arming gives
                            // it another interval.
                            this.ConnectStepLabelTextColor = TEXT_COLOR_STEP_NOT_RUN;
                            return;
                        }

                        // Treated as a pairing failure when a present side is unpaired, or when
                        // neither side is present at all.
                        if ((this.diagnostics.IsSoundProcessorPresentOnSide(Side.Right) && !this.diagnostics.IsSoundProcessorPairedOnSide(Side.Right))
                            || (this.diagnostics.IsSoundProcessorPresentOnSide(Side.Left) && !this.diagnostics.IsSoundProcessorPairedOnSide(Side.Left))
                            || (!this.diagnostics.IsSoundProcessorPresentOnSide(Side.Right) && !this.diagnostics.IsSoundProcessorPresentOnSide(Side.Left))) {
                            // Not paired
                            this.ShowSoundProcessorNotPairedView();

                            // Colors
                            this.PairStepLabelTextColor = TEXT_COLOR_STEP_FAILED;
                            // With paired-state information, pair failure means detection never
                            // ran, so the detect label is grey. Without it, the two cannot be told
                            // apart and both pair and detect are red.
                            this.DetectStepLabelTextColor = this.diagnostics.HasInformationAboutPairedState() ? TEXT_COLOR_STEP_NOT_RUN : TEXT_COLOR_STEP_FAILED;
                            this.ConnectStepLabelTextColor = TEXT_COLOR_STEP_NOT_RUN;
                        }
                        else if ((this.diagnostics.IsSoundProcessorPresentOnSide(Side.Right) && !this.diagnostics.IsSoundProcessorDetectedOnSide(Side.Right))
                            || (this.diagnostics.IsSoundProcessorPresentOnSide(Side.Left) && !this.diagnostics.IsSoundProcessorDetectedOnSide(Side.Left))) {
                            // Not detected
                            // In case of not detected, it can be due to pair fail, pls show correct error 
                            if (this.diagnostics.HasInformationAboutPairedState()) this.ShowSoundProcessorNotDetectedView();
                            else this.ShowSoundProcessorNotPairedView();

                            // Colors
                            this.PairStepLabelTextColor = this.diagnostics.HasInformationAboutPairedState() ? TEXT_COLOR_STEP_SUCCEDED : TEXT_COLOR_STEP_FAILED;
                            // Without paired-state information, a detection failure is reported as
                            // a pairing failure and both labels turn red. With it, pair stays
                            // black and only detect is red. If a present side is paired and
                            // detected but neither connected nor connecting, neither branch
                            // applies and the views stay as they were.
                            this.DetectStepLabelTextColor = TEXT_COLOR_STEP_FAILED;

                            this.ConnectStepLabelTextColor = TEXT_COLOR_STEP_NOT_RUN;
                        }
                    }
                }
            }
        }

        ///<summary>
        /// Handles SoundProcessor connected.
        ///</summary>
        private async Task HandleSoundProcessorConnectedAsync() {
            // Returns without doing anything until every present side is connected. This makes the
            // method safe to call after each Connected event in bilateral mode.
            if (this.IsOkAutoCloseAfterConnectComplete()) {
                if (this.shouldGoToPagingViewAfterConnect) {
                    // The paging view is opened with a NavigationParameterStartConnecting built
                    // from false before this view model is closed.
                    await this.navigationService.Navigate<PagingViewModel, NavigationParameterStartConnecting>(new NavigationParameterStartConnecting(false));
                }

                await this.ClearAndClose();
            }
        }

        /// <summary>
        /// Bilateral mode requires both sides connected, and right-only requires right connected.
        /// Otherwise left must be present and connected, so with no side present the result is
        /// false.
        /// </summary>
        private bool IsOkAutoCloseAfterConnectComplete() {
            if (this.HasBilateralSoundProcessors()) {
                return this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Right) && this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Left);
            }
            else if (this.diagnostics.IsSoundProcessorPresentOnSide(Side.Right)) {
                return this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Right);
            }
            else {
                return this.diagnostics.IsSoundProcessorPresentOnSide(Side.Left) && this.diagnostics.IsSoundProcessorConnectedOnSide(Side.Left);
            }
        }

        private async Task ClearAndClose() {
            // The connection mode selection view, when requested, is opened before Clear and
            // Close. It uses the Main presentation hint.
            if (this.shouldGoToSelectionConnectionView) {
                await this.navigationService.Navigate<SelectConnectionModeViewModel>(PresentationHints.Build(PresentationHints.Main));
            }

            this.ShouldShowBackButton = true;
            // Handlers are detached before closing, so no state event or timeout reaches this view
            // model while or after it closes.
            this.Clear();
            await this.navigationService.Close(this);
        }
    }
}
