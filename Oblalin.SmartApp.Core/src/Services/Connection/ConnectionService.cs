/*
 * Coordinates discovery, connection and program state for the left and right sound processors.
 * Detection results arrive through the detector's collection and are gathered in detectedDevices.
 * Once every paired processor is found, or the opposite side is already connected,
 * ConnectToDetectedSoundProcessors connects each side in parallel, fills the program repository
 * and checks it against the devices. Connection, live-listen and Bluetooth events then drive
 * reconnects, monitoring, repository switches and connection-mode updates. Every status change
 * goes through SetConnectionStatus, which publishes it and arms or discards the diagnostic timer,
 * while demo mode skips detection and wires in demo processors.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Audiology.General;
using Oblalin.SmartApp.Core.Services.DataLog;
using Oblalin.SmartApp.Core.Services.Locations;
using Oblalin.SmartApp.Core.Services.Programs;
using Oblalin.SmartApp.Core.Services.Settings;
using Oblalin.SmartApp.Core.Services.VisualIndications;
using AlveTro.ISoundProcessors;
using AlveTro.SoundProcessors;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using MvxThread = System.Threading.Thread;
using IConnectionDevice = Oblalin.SmartApp.Core.Services.Connection.IConnectionDevice;
using System.Threading;
using Oblalin.SmartApp.Core.Services.Timers;

namespace Oblalin.SmartApp.Core.Services.Connection
{
    public partial class ConnectionService : IConnectionService
    {
        /// <summary>
        /// Two attempts in total, not two extra ones; see
        /// TryToConnectForNumberOfTimesIfConnectFails.
        /// </summary>
        private const int NUMBER_OF_RETRIES_ON_CONNECTION_FAILURE = 2;
        /// <summary>
        /// Diagnostic timeout while Bluetooth is on; SetConnectionStatus picks between this and the
        /// shorter value below.
        /// </summary>
        private const int DETECTION_INTERVAL_IN_MILLISECONDS = 13000; //Find Bluetooth LE advertisements
        private const int DETECTION_INTERVAL_IN_MILLISECONDS_WHEN_BLUETOOTH_OFF = 3000; //Find Bluetooth LE advertisements
        /// <summary>
        /// Detection results waiting to be connected; HandleNewDeviceDetected keeps at most one per
        /// side. The list is cleared after each connect pass and whenever detection restarts.
        /// </summary>
        private readonly List<IDetectInformation> detectedDevices;
        private readonly ISoundProcessorDetector soundProcessorDetector;
        /// <summary>
        /// Fires HandleDiagnosticProgressTimerElapse after a Searching, Disconnected or
        /// BluetoothStateOff status unless a later status discards it.
        /// </summary>
        private readonly DiscardableTimer diagnosticProgressTimer;
        /// <summary>
        /// Signaled by InitializeProgramRepositoryForSide; HandleLocationChangeAsync waits on it
        /// when no processor is connected, so it does not change programs before a repository has
        /// been initialized.
        /// </summary>
        private readonly ManualResetEvent initializeRepositoryManualResetEvent;
        /// <summary>
        /// When true, ConnectToDetectedSoundProcessors reports a canceled search instead of
        /// connecting; set by StopConnect, unpairing and Bluetooth off, cleared when detection or a
        /// connect restarts.
        /// </summary>
        private bool stopDetectIsPending;
        /// <summary>
        /// Created lazily by the Devices property; a few places read the field directly, and they
        /// run only after Devices has been accessed.
        /// </summary>
        private Dictionary<Side, IConnectionDevice> devices;
        private readonly IMvxMessenger messenger;
        private readonly IProgramRepository programRepository;
        private readonly ILocationRepository locationRepository;
        private readonly ISettingsService settingsService;
        /// <summary>
        /// Program ids saved when live listen starts on each side, so the previous program can be
        /// restored when it ends.
        /// </summary>
        private string activeProgramIdBeforeLiveListenModeLeftSp;
        private string activeProgramIdBeforeLiveListenModeRightSp;

        public event EventHandler NoSoundProcessorsDetected;
        public event EventHandler RepositorySynchronizationStarted;
        public event EventHandler RepositorySynchronizationEnded;
        public event EventHandler ConnectionModeChanged;
        /// <summary>
        /// Instance lock, unlike the static locks further down, that keeps two repository checks
        /// from running at once.
        /// </summary>
        private readonly object repositorySynchronizationLock = new object();

        public ConnectionService()
        {
            detectedDevices = new List<IDetectInformation>();
            // Dependencies come from the MvvmCross container, so they must be registered before
            // this service is constructed.
            soundProcessorDetector = Mvx.IoCProvider.Resolve<ISoundProcessorDetector>();

            messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            programRepository = Mvx.IoCProvider.Resolve<IProgramRepository>();
            locationRepository = Mvx.IoCProvider.Resolve<ILocationRepository>();
            settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();

            SoundProcessorsShouldBePairedBeforeDetect = soundProcessorDetector.SoundProcessorsShouldBePairedBeforeDetect;

            // Subscribed once here for the service's lifetime; HandleBluetoothStateChanged drives
            // teardown and restart of detection.
            soundProcessorDetector.BluetoothStateChanged += HandleBluetoothStateChanged;

            // Starts unsignaled, so location changes wait for the first repository initialization.
            initializeRepositoryManualResetEvent = new ManualResetEvent(false);

            diagnosticProgressTimer = new DiscardableTimer();
        }

        public Dictionary<Side, IConnectionDevice> Devices
        {
            get
            {
                // Lazy creation; both devices get the Connecting and ConnectionChanged handlers
                // once here, and connect paths later detach and reattach them with -= then += to
                // avoid double subscription.
                if (devices == null)
                {
                    devices = new Dictionary<Side, IConnectionDevice>
                    {
                        { Side.Left, new ConnectionDevice(soundProcessorDetector.DeviceHardwareName) },
                        { Side.Right, new ConnectionDevice(soundProcessorDetector.DeviceHardwareName) }
                    };

                    devices[Side.Left].Connecting += HandleSoundProcessorConnecting;
                    devices[Side.Right].Connecting += HandleSoundProcessorConnecting;

                    devices[Side.Left].ConnectionChanged += HandleConnectionChange;
                    devices[Side.Right].ConnectionChanged += HandleConnectionChange;
                }

                return devices;
            }
        }

        public ConnectionMode ConnectionMode
        {
            get
            {
                // Demo mode never reads or writes the stored mode; it derives the mode from the
                // demo bilateral flag alone.
                if (settingsService.DemoMode)
                {
                    return settingsService.DemoModeIsBilateral ? ConnectionMode.BilateralSync : ConnectionMode.Unilateral;
                }
                var storedMode = settingsService.ConnectionMode;

                // The first read with nothing stored computes the mode from the devices and
                // persists it, so later reads return the stored value until the setter changes it.
                if (string.IsNullOrEmpty(storedMode))
                {
                    var currentConnectionMode = GetCurrentConnectionMode();
                    settingsService.ConnectionMode = currentConnectionMode.ToString();
                    return currentConnectionMode;
                }

                if (storedMode == ConnectionMode.BilateralSync.ToString())
                {
                    return ConnectionMode.BilateralSync;
                }

                if (storedMode == ConnectionMode.Bilateral.ToString())
                {
                    return ConnectionMode.Bilateral;
                }

                // Any stored text that matches neither bilateral name reads as Unilateral.
                return ConnectionMode.Unilateral;
            }

            private set
            {
                // Compares as strings and raises ConnectionModeChanged only on a real change, so
                // assigning the same mode repeatedly stays silent.
                if (settingsService.ConnectionMode != value.ToString())
                {
                    settingsService.ConnectionMode = value.ToString();
                    ConnectionModeChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Assigned only through SetConnectionStatus.
        /// </summary>
        public ConnectionProgressStatus CurrentConnectionStatus { get; private set; }

        public bool LiveListenModeIsOn
        {
            get
            {
                var loopSides = new[] { Side.Left, Side.Right };
                foreach (var side in loopSides)
                {
                    // A side that is not available is ignored even if its live-listen flag is set.
                    if (Devices[side].Available && Devices[side].IsInLiveListenMode)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public bool SoundProcessorsShouldBePairedBeforeDetect { get; }
        /// <summary>
        /// Only the On state counts; any other detector state reads as disabled.
        /// </summary>
        public bool IsBluetoothEnabled => soundProcessorDetector.BluetoothState == BluetoothState.On;

        public void PlayMelody(Melody melody)
        {
            try
            {
                messenger.Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.Synchronizing });

                var anyAvailable = false;

                // Right is tried first, and the loop stops once a side is available, so with both
                // available only the right side gets the melody. Example: right unavailable and
                // left available, so both calls are made and the sleep runs.
                var loopSides = new[] { Side.Right, Side.Left };
                foreach (var side in loopSides)
                {
                    Devices[side].PlayMelody(melody);
                    if (Devices[side].Available)
                    {
                        anyAvailable = true;
                        break;
                    }
                }

                if (anyAvailable)
                {
                    // Blocks the calling thread for the melody's length, so the Synchronized
                    // message is sent after playback; skipped when no side was available.
                    MvxThread.Sleep(Constants.GetDelayTimeForMelody(melody));
                }
            }
            finally
            {
                // The finally block guarantees that Synchronized follows Synchronizing even if
                // playback throws.
                messenger.Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.Synchronized });
            }
        }

        public void IndicatePattern(VisualIndication visualIndication)
        {
            try
            {
                var anyAvailable = false;
                messenger.Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.Synchronizing });

                var loopSides = new[] { Side.Left, Side.Right };
                foreach (var side in loopSides)
                {
                    // Sides without a visual indicator are skipped; unlike PlayMelody, every side
                    // with an indicator gets the pattern, and the wait runs once for all of them.
                    if (Devices[side].VisualIndicator is IVisualIndicator visualIndicator)
                    {
                        visualIndicator.IndicatePattern(visualIndication);
                        if (Devices[side].Available)
                        {
                            anyAvailable = true;
                        }
                    }
                }

                if (anyAvailable)
                {
                    MvxThread.Sleep(Constants.GetDelayTimeForVisualIndication(visualIndication));
                }
            }
            finally
            {
                messenger.Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.Synchronized });
            }
        }

        public void NotifyIfBluetoothOff()
        {
            if (settingsService.DemoMode)
            {
                return;
            }

            if (!IsBluetoothEnabled)
            {
                SetConnectionStatus(ConnectionProgressStatus.BluetoothStateOff, "Bluetooth state off.", Side.Unknown);
            }
        }

        public void NotifyIfSearching()
        {
            if (settingsService.DemoMode)
            {
                return;
            }

            // Only re-announces an ongoing search, which republishes the status and re-arms the
            // diagnostic timer; any other status is left alone.
            if (CurrentConnectionStatus == ConnectionProgressStatus.Searching)
            {
                SetConnectionStatus(ConnectionProgressStatus.Searching, "Searching ...", Side.Unknown);
            }
        }

        public void SetDemoMode(bool enabled)
        {
            // Detection stops first, so no new detection result connects while the devices are
            // being disconnected.
            StopDetecting();

            var sidesToStopLiveListenIfAny = new List<Side>();
            if (Devices[Side.Left] != null)
            {
                // Disconnect gets true only when the side was available and demo mode is being
                // turned off. Example: left available and enabled false gives Disconnect(true);
                // enabled true gives Disconnect(false).
                var shouldReconnectToLeftSideInNonDemoMode = Devices[Side.Left].Available && enabled == false;
                if (Devices[Side.Left].Available && Devices[Side.Left].IsInLiveListenMode)
                {
                    sidesToStopLiveListenIfAny.Add(Side.Left);
                }

                Devices[Side.Left].Disconnect(shouldReconnectToLeftSideInNonDemoMode);
            }

            if (Devices[Side.Right] != null)
            {
                var shouldReconnectToRightSideInNonDemoMode = Devices[Side.Right].Available && enabled == false;
                if (Devices[Side.Right].Available && Devices[Side.Right].IsInLiveListenMode)
                {
                    sidesToStopLiveListenIfAny.Add(Side.Right);
                }

                Devices[Side.Right].Disconnect(shouldReconnectToRightSideInNonDemoMode);
            }

            // Runs while the old DemoMode value is still stored: leaving demo mode clears the demo
            // repository's programs and their location links.
            if (settingsService.DemoMode && !enabled)
            {
                programRepository.SwitchToRepository(ProgramRepositoryType.Demo);
                ClearRepositoryProgramsAndRelatedLocations(programRepository, locationRepository);
            }

            // Live-listen change messages go out after the disconnects, so listeners see sides
            // that have already left live listen.
            foreach (var side in sidesToStopLiveListenIfAny)
            {
                messenger.Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.LiveListenChange, Side = side });
            }

            // The flag is written last, after the devices and repository are handled, and the
            // status message follows it.
            settingsService.DemoMode = enabled;
            messenger.Publish(new DemoModeStatusMessage(this, enabled ? DemoModeState.On : DemoModeState.Off));
        }

        public bool HasPairedSoundProcessors()
        {
            return soundProcessorDetector.GetNumberOfPairedSoundProcessors() > 0;
        }

        public void UnPairAllSoundProcessors()
        {
            if (settingsService.DemoMode)
            {
                return;
            }

            // Set before stopping, so a connect pass already queued on the thread pool reports a
            // canceled search instead of reconnecting.
            stopDetectIsPending = true;
            StopDetecting();

            // Both sides disconnect with false before unpairing; then settings and repository
            // contents for both sides are cleared.
            Devices[Side.Left].Disconnect(false);
            Devices[Side.Right].Disconnect(false);

            soundProcessorDetector.UnPairAllSoundProcessors();

            var loopSides = new[] { Side.Left, Side.Right };
            foreach (var side in loopSides)
            {
                settingsService.ClearAllInformation(side);
            }

            ClearRepositoryProgramsAndRelatedLocations(programRepository, locationRepository);

            StopConnect();
        }

        public void StopConnect()
        {
            stopDetectIsPending = true;
            StopDetecting();

            // NoDevicesFound when Bluetooth is on, BluetoothStateOff otherwise; only the
            // BluetoothStateOff branch re-arms the diagnostic timer.
            if (IsBluetoothEnabled)
            {
                SetConnectionStatus(ConnectionProgressStatus.NoDevicesFound, "Searching canceled.", Side.Unknown);
            }
            else
            {
                SetConnectionStatus(ConnectionProgressStatus.BluetoothStateOff, "Bluetooth state off.", Side.Unknown);
            }
        }

        public void Connect()
        {
            // The location repository follows the demo flag on every connect, so switching modes
            // takes effect at the next Connect.
            locationRepository.UseDemoRepository = settingsService.DemoMode;

            // Demo connect empties the demo repository and connects demo processors on a
            // background task; no Bluetooth detection runs.
            if (settingsService.DemoMode)
            {
                programRepository.SwitchToRepository(ProgramRepositoryType.Demo);
                ClearRepositoryProgramsAndRelatedLocations(programRepository, locationRepository);

                ConnectToDemoSoundProcessors(settingsService.DemoModeIsBilateral);
                return;
            }

            programRepository.SwitchToRepository(ProgramRepositoryType.Standard);
            // Returns once detection has started; results arrive later through
            // DiscoveredCollectionChanged.
            StartDetecting();

            ThreadingHelper.Sleep(1); //Allow UI to update (Update reposiory)
        }

        public async Task ConnectAsync(IDetectInformation leftDetectInformation, IDetectInformation rightDetectInformation)
        {
            // Replaces any pending detection results with the given ones; null arguments are
            // skipped, and with both null nothing else happens.
            detectedDevices.Clear();
            if (leftDetectInformation != null)
            {
                detectedDevices.Add(leftDetectInformation);
            }

            if (rightDetectInformation != null)
            {
                detectedDevices.Add(rightDetectInformation);
            }

            if (detectedDevices.Count > 0)
            {
                // Running detection is canceled and the pending flag cleared, so
                // ConnectToDetectedSoundProcessors proceeds.
                soundProcessorDetector.DetectAsyncCancel();
                stopDetectIsPending = false;
                // Restart on failure is off, so a failed connect throws
                // CouldNotConnectToSoundProcessorException inside Parallel.ForEach, which reaches
                // the awaiting caller wrapped in an AggregateException.
                await Task.Run(() =>
                {
                    ConnectToDetectedSoundProcessors(false, false);
                });
            }
        }

        public void ChangeProgram(string programId)
        {
            // Static lock, shared by all instances; it serializes program changes, including those
            // issued from location changes and bilateral sync.
            lock (changeProgramLock)
            {
                // If GetById returns null, reading program.Side throws inside the try and takes
                // the catch path.
                var program = programRepository.GetById(programId);
                messenger.Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.ActiveProgramChanging });

                var leftDevice = Devices[Side.Left];
                var rightDevice = Devices[Side.Right];

                try
                {
                    if (program.Side == ProgramSide.Left || program.Side == ProgramSide.Both)
                    {
                        leftDevice.ChangeProgram(program, true);
                    }

                    if (program.Side == ProgramSide.Right || program.Side == ProgramSide.Both)
                    {
                        // Left always gets true as the second argument; right gets true only when
                        // either side is unavailable or the mode is Bilateral. Example: both
                        // available in BilateralSync gives false; left unavailable gives true.
                        rightDevice.ChangeProgram(program, !rightDevice.Available || !leftDevice.Available || ConnectionMode == ConnectionMode.Bilateral);
                    }
                }
                catch
                {
                    // Any failure while changing programs drops both connections and restarts
                    // detection; the exception is not rethrown.
                    StopDetecting();
                    leftDevice.Disconnect(false);
                    rightDevice.Disconnect(false);
                    StartDetecting();
                }
            }
        }

        public bool IsAnySoundProcessorConnected()
        {
            // Right is checked before left; Any stops at the first available side.
            return new[] { Side.Right, Side.Left }.Any(side => Devices[side].Available);
        }

        public bool IsAnySoundProcessorInLiveListenMode()
        {
            return ConnectionServiceHelper.IsAnySoundProcessorInLiveListenMode(Devices);
        }

        public void HandleLocationChangeAsync(string locationChangedId)
        {
            // Runs on the thread pool and returns at once; callers get no completion or error
            // signal.
            Task.Run(() =>
            {
                if (settingsService.DemoMode)
                {
                    return;
                }

                // Static lock: location changes are handled one at a time, and one waiting on the
                // reset event blocks the next.
                lock (locationChangedLock)
                {
                    var changedLocation = locationRepository.GetById(locationChangedId);
                    if (changedLocation == null)
                    {
                        return;
                    }

                    if (string.IsNullOrEmpty(changedLocation.ProgramId))
                    {
                        return;
                    }

                    var program = programRepository.GetById(changedLocation.ProgramId);
                    if (program == null)
                    {
                        return;
                    }

                    // Location-driven program changes are suppressed while any side is in live
                    // listen.
                    if (IsAnySoundProcessorInLiveListenMode())
                    {
                        return;
                    }

                    if (IsAnySoundProcessorConnected())
                    {
                        ChangeProgram(program.Id);
                    }
                    else
                    {
                        // Blocks until the first repository initialization; a ManualResetEvent
                        // stays signaled until Reset, so after that this wait returns at once.
                        initializeRepositoryManualResetEvent.WaitOne();
                        ChangeProgram(program.Id);
                    }
                }
            });
        }

        /// <summary>
        /// Static lock serializing repository initialization, since both sides' connect work may
        /// call it at the same time.
        /// </summary>
        private static readonly object initializeProgramRepositoryLock = new object();

        private void ConnectToDemoSoundProcessors(bool demoModeIsBilateral)
        {
            Task.Run(() =>
            {
                SetConnectionStatus(ConnectionProgressStatus.Searching, "Searching...", Side.Unknown);
                // A 1.5 second pause keeps the Searching state visible before the demo devices
                // appear.
                ThreadingHelper.Sleep(1500);

                var soundProcessorFactory = Mvx.IoCProvider.Resolve<ISoundProcessorFactory>();

                var sp1 = soundProcessorFactory.CreateDemoSoundProcessor(Side.Left);
                Devices[Side.Left].SetSoundprocessor(sp1);
                SetConnectionStatus(ConnectionProgressStatus.Connecting, $"Connecting to {sp1.Information.SerialNumber}", Side.Left);
                sp1.Connect();

                // In bilateral demo, right is initialized and reported Connected before left, and
                // left's Connected status comes last.
                if (demoModeIsBilateral)
                {
                    var sp2 = soundProcessorFactory.CreateDemoSoundProcessor(Side.Right);
                    Devices[Side.Right].SetSoundprocessor(sp2);
                    sp2.Connect();
                    InitializeProgramRepositoryForSide(Side.Right, false);
                    SetConnectionStatus(ConnectionProgressStatus.Connected, "Connection done.", Side.Right);
                }

                InitializeProgramRepositoryForSide(Side.Left, false);
                SetConnectionStatus(ConnectionProgressStatus.Connected, "Connection done.", Side.Left);
            });
        }

        private void StartDetecting()
        {
            // Without Bluetooth no search starts; NoSoundProcessorsDetected fires at once, and the
            // BluetoothStateOff status arms the shorter diagnostic timeout.
            if (!IsBluetoothEnabled)
            {
                SetConnectionStatus(ConnectionProgressStatus.BluetoothStateOff, "Bluetooth state off.", Side.Unknown);
                NoSoundProcessorsDetected?.Invoke(this, EventArgs.Empty);
                return;
            }

            stopDetectIsPending = false;
            detectedDevices.Clear();
            // Searching is published on the thread pool, so it may arrive after detection results
            // have begun.
            Task.Run(() =>
            {
                SetConnectionStatus(ConnectionProgressStatus.Searching, "Searching...", Side.Unknown);
            });

            // Removing before adding keeps a single subscription however often detection restarts.
            soundProcessorDetector.DetectedSoundProcessors.CollectionChanged -= DiscoveredCollectionChanged;
            soundProcessorDetector.DetectedSoundProcessors.CollectionChanged += DiscoveredCollectionChanged;

            // The detector receives the stored identifiers, right before left, and the identifiers
            // of processors already connected.
            soundProcessorDetector.DetectAsync(GetKnownSoundProcessorIdentifiers(settingsService), GetIdentifiersOfConnectedSoundProcessor());
        }

        private void StopDetecting()
        {
            // Leaves stopDetectIsPending untouched; callers that want pending connects canceled
            // set it themselves.
            soundProcessorDetector.DetectAsyncCancel();
            soundProcessorDetector.DetectedSoundProcessors.CollectionChanged -= DiscoveredCollectionChanged;
        }

        private static void ClearRepositoryProgramsAndRelatedLocations(IProgramRepository programRepository, ILocationRepository locationRepository)
        {
            foreach (var program in programRepository.Programs)
            {
                RemoveProgramAndRelatedLocationsFromRepository(program, programRepository, locationRepository);
            }
        }

        private static void RemoveProgramAndRelatedLocationsFromRepository(Program program, IProgramRepository programRepository, ILocationRepository locationRepository)
        {
            // Locations that point at the program are detached first, so none is left referring to
            // a deleted program.
            foreach (var location in locationRepository.Locations.Where(x => x.ProgramId == program.Id))
            {
                location.ProgramId = string.Empty;
                locationRepository.Update(location);
            }

            programRepository.Delete(program);
        }

        private void HandleSoundProcessorConnecting(object sender, EventArgs e)
        {
            var side = ((IConnectionDevice)sender).Side;
            // The per-side state event is raised before Connecting is published.
            RaiseSoundProcessorStateChangedEvent(side);
            SetConnectionStatus(ConnectionProgressStatus.Connecting, "Connecting...", side);
        }

        private void HandleConnectionChange(object sender, ConnectionChangedEventArgs e)
        {
            // In demo mode connection changes are ignored entirely.
            if (settingsService.DemoMode)
            {
                return;
            }

            var soundProcessor = (ISoundProcessor)sender;
            var device = Devices[soundProcessor.Side];
            RaiseSoundProcessorStateChangedEvent(soundProcessor.Side);

            // Any non-Connected state is treated as a disconnect: live-listen and connection
            // handlers are detached and Disconnected is published.
            if (soundProcessor.State != State.Connected)
            {
                device.LiveListenModeStarted -= HandleSoundProcessorLiveListenModeStarted;
                device.LiveListenModeEnded -= HandleSoundProcessorLiveListenModeEnded;
                device.ConnectionChanged -= HandleConnectionChange;

                SetConnectionStatus(ConnectionProgressStatus.Disconnected, "Sound processor disconnected!", soundProcessor.Side);

                // Recovery runs only for a lost connection while Bluetooth is on; other reasons,
                // or Bluetooth off, leave the side disconnected.
                if (e.Reason == ConnectionChangeReason.ConnectionLost && soundProcessorDetector.BluetoothState == BluetoothState.On)
                {
                    StopDetecting();
                    // Processors that reconnect by themselves only get their handlers back and a
                    // Searching status; Connecting is detached before it is attached to avoid a
                    // duplicate.
                    if (soundProcessor.AutoReconnectSupported)
                    {
                        device.Connecting -= HandleSoundProcessorConnecting;
                        device.Connecting += HandleSoundProcessorConnecting;
                        device.ConnectionChanged += HandleConnectionChange;
                        SetConnectionStatus(ConnectionProgressStatus.Searching, "Searching...", soundProcessor.Side);
                    }
                    else
                    {
                        // Otherwise the stale detection result for that processor is dropped and
                        // the detector monitors its identifier;
                        // HandleMonitoredSoundProcessorDetected then reconnects it.
                        detectedDevices.RemoveAll(detectInformation => detectInformation.SoundProcessorIdentifier == soundProcessor.Information.Identifier);
                        soundProcessorDetector.MonitoredSoundProcessorDetected -= HandleMonitoredSoundProcessorDetected;
                        soundProcessorDetector.MonitoredSoundProcessorDetected += HandleMonitoredSoundProcessorDetected;
                        SetConnectionStatus(ConnectionProgressStatus.Searching, "Searching...", soundProcessor.Side);
                        soundProcessorDetector.StartMonitoringSoundProcessor(soundProcessor.Information.Identifier);
                    }
                }
            }
            else
            {
                // After an automatic reconnect, ConnectionChanged is detached while the Connected
                // status, live-listen handlers, repository check and bilateral program sync run,
                // then attached again; Connecting is not reattached here.
                if (e.Reason == ConnectionChangeReason.AutoReconnected)
                {
                    device.ConnectionChanged -= HandleConnectionChange;
                    device.Connecting -= HandleSoundProcessorConnecting;
                    HandleSoundProcessorAutoReconnected(soundProcessor.Side);
                    InsureActiveProgramNumberSyncedOnBilateralConnect(device);
                    device.ConnectionChanged += HandleConnectionChange;
                }

                // Each Connected change recomputes the mode; the setter raises
                // ConnectionModeChanged only if the mode differs.
                ConnectionMode = GetCurrentConnectionMode();
            }
        }

        private void HandleSoundProcessorAutoReconnected(Side side)
        {
            SetConnectionStatus(ConnectionProgressStatus.Connected, "Connection done!", side);
            Devices[side].LiveListenModeStarted -= HandleSoundProcessorLiveListenModeStarted;
            Devices[side].LiveListenModeEnded -= HandleSoundProcessorLiveListenModeEnded;
            Devices[side].LiveListenModeStarted += HandleSoundProcessorLiveListenModeStarted;
            Devices[side].LiveListenModeEnded += HandleSoundProcessorLiveListenModeEnded;

            // Called with the default true, so a reconnect with no mismatch also schedules program
            // statistics.
            CheckForRepositorySynchronizationIssuesAndSynchronizeIfNeeded();
        }

        private void RaiseSoundProcessorStateChangedEvent(Side side)
        {
            SoundProcessorStateChanged?.Invoke(this, new SoundProcessorStateChangedEventArgs(side, Devices[side].State));
        }

        private void HandleMonitoredSoundProcessorDetected(object sender, MonitoredSoundProcessorDetectedEventArgs e)
        {
            // Monitoring stops before connecting, so the same processor is not reported twice.
            soundProcessorDetector.StopMonitoringSoundProcessor(e.DetectInformation.SoundProcessorIdentifier);

            detectedDevices.Add(e.DetectInformation);

            stopDetectIsPending = false;

            // Connects synchronously inside the event handler and restarts detection if the
            // connect fails.
            ConnectToDetectedSoundProcessors(false, true);
        }

        private void InsureActiveProgramNumberSyncedOnBilateralConnect(IConnectionDevice masterDevice)
        {
            var rightDevice = Devices[Side.Right];
            var leftDevice = Devices[Side.Left];

            // Only BilateralSync needs matching active programs. Example: the master on program 2
            // and the other side on 1 leads to ChangeProgram with the master's ProgramId.
            if (ConnectionMode == ConnectionMode.BilateralSync)
            {
                if (rightDevice.ActiveProgramNumber != masterDevice.ActiveProgramNumber
                    || leftDevice.ActiveProgramNumber != masterDevice.ActiveProgramNumber)
                {
                    ChangeProgram(masterDevice.ProgramId);
                }
            }
        }

        #region live listen change support

        private static readonly object liveListenLock = new object();

        private void HandleSoundProcessorLiveListenModeStarted(object sender, EventArgs e)
        {
            HandleSoundProcessorLiveListenModeStartedOnSide(((IConnectionDevice)sender).Side);
        }

        private void HandleSoundProcessorLiveListenModeStartedOnSide(Side side)
        {
            lock (liveListenLock)
            {
                // In either bilateral mode the live-listen program is built for both sides instead
                // of just this one.
                var programSide = side == Side.Left ? ProgramSide.Left : ProgramSide.Right;
                if (ConnectionMode == ConnectionMode.BilateralSync || ConnectionMode == ConnectionMode.Bilateral)
                {
                    programSide = ProgramSide.Both;
                }
                // The previous program id is saved per side before switching, for
                // HandleSoundProcessorLiveListenModeEnded to restore.
                if (side == Side.Left)
                {
                    activeProgramIdBeforeLiveListenModeLeftSp = Devices[side].ProgramId;
                }
                else if (side == Side.Right)
                {
                    activeProgramIdBeforeLiveListenModeRightSp = Devices[side].ProgramId;
                }

                // The repository switches to PhoneStreaming even when no live-listen program is
                // returned; in that case no message is published.
                programRepository.SwitchToRepository(ProgramRepositoryType.PhoneStreaming);
                var liveListenProgram = Devices[side].GetLiveListenProgram(programSide);

                if (liveListenProgram != null)
                {
                    programRepository.Insert(liveListenProgram);
                    Devices[side].ProgramId = liveListenProgram.Id;
                    messenger.Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.LiveListenChange, Side = side });
                }
            }
        }

        private static readonly object liveListenEndedLock = new object();

        private void HandleSoundProcessorLiveListenModeEnded(object sender, EventArgs e)
        {
            lock (liveListenEndedLock)
            {
                var device = (IConnectionDevice)sender;
                var side = device.Side;
                // The mode is recomputed first, since both the program side and the program lookup
                // below depend on it.
                ConnectionMode = GetCurrentConnectionMode();

                var programSide = side == Side.Left ? ProgramSide.Left : ProgramSide.Right;
                if (ConnectionMode == ConnectionMode.BilateralSync || ConnectionMode == ConnectionMode.Bilateral)
                {
                    programSide = ProgramSide.Both;
                }

                // The standard repository comes back only when no side is still in live listen;
                // passing false means no statistics are sent.
                if (!IsAnySoundProcessorInLiveListenMode())
                {
                    programRepository.SwitchToRepository(ProgramRepositoryType.Standard);
                    CheckForRepositorySynchronizationIssuesAndSynchronizeIfNeeded(false);
                }

                // A device with no programs after live listen is disconnected, both sides in the
                // bilateral modes, and detection restarts; LiveListenModeEnded is detached from
                // each side before it disconnects.
                if (device.GetNumberOfPrograms() == 0)
                {
                    if (programSide == ProgramSide.Both)
                    {
                        foreach (var s in new[] { Side.Left, Side.Right })
                        {
                            Devices[s].LiveListenModeEnded -= HandleSoundProcessorLiveListenModeEnded;
                            Devices[s].Disconnect(false);
                            messenger.Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.LiveListenChange, Side = s });
                        }
                    }
                    else
                    {
                        messenger.Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.LiveListenChange, Side = device.Side });
                        device.Disconnect(false);
                    }
                    StartDetecting();
                    return;
                }

                string newProgramId;
                if (side == Side.Right)
                {
                    newProgramId = activeProgramIdBeforeLiveListenModeRightSp;
                }
                else
                {
                    newProgramId = activeProgramIdBeforeLiveListenModeLeftSp;
                }

                // With no saved id, the program is looked up by active number, the device's
                // program side and an Original, Streaming or LiveListen type; SingleOrDefault
                // throws if more than one program matches and gives an empty id if none does.
                if (string.IsNullOrEmpty(newProgramId))
                {
                    var activeProgramNumber = Devices[side].ActiveProgramNumber;
                    var matchingProgram = programRepository.Programs.SingleOrDefault(x => x.ProgramNumber == activeProgramNumber
                                                                                                           && x.Side == ConnectionServiceHelper.GetProgramSideForDevice(Devices[side], ConnectionMode)
                                                                                                           && (x.ProgramType == ProgramType.Original || x.ProgramType == ProgramType.Streaming || x.ProgramType == ProgramType.LiveListen));
                    Devices[side].ProgramId = matchingProgram == null ? string.Empty : matchingProgram.Id;
                }
                else
                {
                    Devices[side].ProgramId = newProgramId;
                }

                messenger.Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.LiveListenChange, Side = device.Side });
            }
        }

        #endregion

        /// <summary>
        /// These locks are static, so they are shared by every ConnectionService instance.
        /// </summary>
        private static readonly object changeProgramLock = new object();
        private static readonly object detectionLock = new object();
        private static readonly object locationChangedLock = new object();

        private void DiscoveredCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Removals and resets carry no new items and are ignored; only the first new item of a
            // change is handled.
            if (e.NewItems == null || e.NewItems.Count <= 0)
            {
                return;
            }

            var detectInformation = (IDetectInformation)e.NewItems[0];
            HandleNewDeviceDetected(detectInformation);
        }

        private void HandleNewDeviceDetected(IDetectInformation detectInformation)
        {
            lock (detectionLock)
            {
                // Unpaired or already recorded results are dropped; the lock serializes detector
                // callbacks against each other.
                if (!detectInformation.IsPaired)
                {
                    return;
                }

                if (detectedDevices.Contains(detectInformation))
                {
                    return;
                }

                var numberOfPairedSoundProcessors = soundProcessorDetector.GetNumberOfPairedAndAvailableSoundProcessors();

                // Only one result per side is kept. If the side is already taken and the list
                // holds as many entries as there are paired and available processors, detection
                // stops; otherwise the flow continues with the list unchanged.
                if (detectedDevices.All(x => x.Side != detectInformation.Side)) //Do not add the same device twice.
                {
                    detectedDevices.Add(detectInformation);
                }
                else if (detectedDevices.Count == numberOfPairedSoundProcessors)
                {
                    StopDetecting();
                    return;
                }

                // Example with two paired processors and both serials stored: left is found first
                // with count 1 and right unavailable, so detection is canceled, nothing connects,
                // and detection restarts at the end. When right arrives, the count of 2 equals the
                // paired count, so detection is canceled and both connect on the thread pool.
                if (detectedDevices.Count <= 2)
                {
                    var shouldPauseAndRestartDetection = false;

                    if (detectedDevices.Count == 1)
                    {
                        if (!string.IsNullOrEmpty(settingsService.SerialLeftSide) && !string.IsNullOrEmpty(settingsService.SerialRightSide))
                        {
                            shouldPauseAndRestartDetection = !Devices[detectInformation.Side.GetOppositeSide()].Available;
                        }
                        else if (string.IsNullOrEmpty(settingsService.SerialLeftSide) || string.IsNullOrEmpty(settingsService.SerialRightSide))
                        {
                            soundProcessorDetector.DetectAsyncCancel(); // If only one SP is paired cancel detection to speed up activity dialogs
                        }
                    }
                    else
                    {
                        soundProcessorDetector.DetectAsyncCancel(); //Cancel detection
                    }

                    if (shouldPauseAndRestartDetection) // If only one SP is paired, check that they always detect the same SP-sides 
                    {
                        soundProcessorDetector.DetectAsyncCancel(); //Cancel detection
                    }

                    var connectToDetectedSoundProcessors = false;
                    // Connect when all paired and available processors are found, or when the
                    // opposite side is already connected so the new one joins it.
                    if (detectedDevices.Count == numberOfPairedSoundProcessors)
                    {
                        connectToDetectedSoundProcessors = true;
                        Task.Run(() =>
                        {
                            ConnectToDetectedSoundProcessors(shouldPauseAndRestartDetection, true);
                        });
                    }
                    else if (Devices[detectInformation.Side.GetOppositeSide()].Available)
                    {
                        connectToDetectedSoundProcessors = true;
                        Task.Run(() =>
                        {
                            ConnectToDetectedSoundProcessors(shouldPauseAndRestartDetection, true);
                        });
                    }

                    // Detection restarts only when it was paused here and no connect was started.
                    if (shouldPauseAndRestartDetection && connectToDetectedSoundProcessors == false) // If only one SP is paired, check that they always detect the same SP-sides 
                    {
                        soundProcessorDetector.DetectAsync(GetKnownSoundProcessorIdentifiers(settingsService), GetIdentifiersOfConnectedSoundProcessor());
                    }
                }
            }
        }

        /// <summary>
        /// Parallel.ForEach runs over a copy of detectedDevices, and removals from the list are
        /// locked. soundProcessorIsSupported becomes false if any processor type is
        /// unsupported, and then the post-connect steps are skipped.
        /// </summary>
        private void ConnectToDetectedSoundProcessors(bool pauseAndRestartDetection, bool releaseAndRestartDetectionOnFailure)
        {
            // A stop requested before this pass ran turns it into a canceled search.
            if (stopDetectIsPending)
            {
                SetConnectionStatus(ConnectionProgressStatus.NoDevicesFound, "Searching canceled.", Side.Unknown);
                return;
            }

            var soundProcessorFactory = Mvx.IoCProvider.Resolve<ISoundProcessorFactory>();

            var soundProcessorIsSupported = true;
            soundProcessorDetector.DetectAsyncCancel();

            Parallel.ForEach(detectedDevices.ToList(), detectInformation =>
            {
                ISoundProcessor soundProcessor;
                try
                {
                    // An existing processor object is reused when its serial number and side match
                    // the result; otherwise the factory builds a new one.
                    var oldSoundProcessor = Devices[detectInformation.Side].GetSoundprocessor();
                    if (oldSoundProcessor != null
                        && oldSoundProcessor.Information.SerialNumber == detectInformation.SoundProcessorSerialNumber
                        && oldSoundProcessor.Side == detectInformation.Side)
                    {
                        soundProcessor = oldSoundProcessor;
                        soundProcessor.PrepareForReuse(detectInformation);
                    }
                    else
                    {
                        soundProcessor = soundProcessorFactory.CreateSoundProcessor(detectInformation);
                    }
                }
                catch (Exception e)
                {
                    if (e is SoundProcessorTypeNotSupportedException)
                    {
                        lock (detectedDevices)
                        {
                            detectedDevices.Remove(detectInformation);
                        }
                        soundProcessorIsSupported = false;
                        return;
                    }

                    // Any other creation error restarts detection and drops this result; the other
                    // side's connect continues.
                    StopDetecting();
                    StartDetecting();
                    lock (detectedDevices)
                    {
                        detectedDevices.Remove(detectInformation);
                    }
                    return;
                }

                var message = $"Connecting to {detectInformation.SoundProcessorSerialNumber} on {detectInformation.Side} side.";
                SetConnectionStatus(ConnectionProgressStatus.Connecting, message, detectInformation.Side);
                Devices[detectInformation.Side].SetSoundprocessor(soundProcessor);
                // Live-listen handlers are detached during the connect and reattached for both
                // sides after the pass; connection handlers are reattached with -= then += to keep
                // one subscription each.
                Devices[detectInformation.Side].LiveListenModeStarted -= HandleSoundProcessorLiveListenModeStarted;
                Devices[detectInformation.Side].LiveListenModeEnded -= HandleSoundProcessorLiveListenModeEnded;
                devices[detectInformation.Side].ConnectionChanged -= HandleConnectionChange;
                devices[detectInformation.Side].ConnectionChanged += HandleConnectionChange;
                devices[detectInformation.Side].Connecting -= HandleSoundProcessorConnecting;
                devices[detectInformation.Side].Connecting += HandleSoundProcessorConnecting;

                var success = TryToConnectForNumberOfTimesIfConnectFails(soundProcessor);

                if (!success)
                {
                    // With restart on failure, detection restarts from scratch and this side gives
                    // up; otherwise the processor is disconnected and the exception escapes
                    // Parallel.ForEach.
                    if (releaseAndRestartDetectionOnFailure)
                    {
                        ReleaseAllResourcesAndRestartDetectionProcedureAgain();
                        return;
                    }

                    soundProcessor.Disconnect();
                    throw new CouldNotConnectToSoundProcessorException("");
                }

                // Detection stops once both sides are available.
                if (devices[Side.Left].Available && devices[Side.Right].Available)
                {
                    StopDetecting();
                }

                // Each side fills its part of the repository right after its own connect, under
                // the repository lock.
                InitializeProgramRepositoryForSide(detectInformation.Side, false);
            });

            if (soundProcessorIsSupported)
            {
                // Connected is published for each available side only when no side is in live
                // listen.
                if (!IsAnySoundProcessorInLiveListenMode())
                {
                    foreach (var detectInformation in detectedDevices)
                    {
                        if (Devices[detectInformation.Side].Available)
                        {
                            SetConnectionStatus(ConnectionProgressStatus.Connected, "Connection done!", detectInformation.Side);
                        }
                    }
                }

                // Results are cleared before the repository check, so from here on
                // GetCurrentConnectionMode depends only on the devices.
                detectedDevices.Clear();

                var loopSides = new[] { Side.Left, Side.Right };
                foreach (var side in loopSides)
                {
                    Devices[side].LiveListenModeStarted -= HandleSoundProcessorLiveListenModeStarted;
                    Devices[side].LiveListenModeEnded -= HandleSoundProcessorLiveListenModeEnded;
                    Devices[side].LiveListenModeStarted += HandleSoundProcessorLiveListenModeStarted;
                    Devices[side].LiveListenModeEnded += HandleSoundProcessorLiveListenModeEnded;
                }

                CheckForRepositorySynchronizationIssuesAndSynchronizeIfNeeded();

                // Detection resumes after the connect if the pass was started while detection was
                // paused for a missing side.
                if (pauseAndRestartDetection)
                {
                    soundProcessorDetector.DetectAsync(GetKnownSoundProcessorIdentifiers(settingsService), GetIdentifiersOfConnectedSoundProcessor());
                }

                // Sides already in live listen get their live-listen program set up here, after
                // the handlers are attached.
                foreach (var side in loopSides)
                {
                    if (Devices[side].Available && Devices[side].IsInLiveListenMode)
                    {
                        HandleSoundProcessorLiveListenModeStartedOnSide(side);
                    }
                }
            }
        }

        private void CheckForRepositorySynchronizationIssuesAndSynchronizeIfNeeded(bool isCalledAfterConnect = true)
        {
            lock (repositorySynchronizationLock)
            {
                var leftShouldBeSynchronized = new List<SynchronizationIssue>();
                var rightShouldBeSynchronized = new List<SynchronizationIssue>();
                // Sides are not compared while any side is in live listen; then both lists stay
                // empty and, after a connect, only statistics are scheduled.
                if (devices[Side.Right].Available && !IsAnySoundProcessorInLiveListenMode())
                {
                    rightShouldBeSynchronized.AddRange(RepositorySynchronizer.FindSynchronizationIssues(devices[Side.Right], ConnectionMode, settingsService, programRepository));
                }
                if (devices[Side.Left].Available && !IsAnySoundProcessorInLiveListenMode())
                {
                    leftShouldBeSynchronized.AddRange(RepositorySynchronizer.FindSynchronizationIssues(devices[Side.Left], ConnectionMode, settingsService, programRepository));
                }
                // Program count or type mismatches take priority and trigger a full
                // synchronization of both sides; otherwise fitting id or serial mismatches trigger
                // a partial synchronization of each side that reported an issue.
                if (leftShouldBeSynchronized.Contains(SynchronizationIssue.MismatchProgramsNumber)
                    || leftShouldBeSynchronized.Contains(SynchronizationIssue.MismatchProgramType)
                    || rightShouldBeSynchronized.Contains(SynchronizationIssue.MismatchProgramsNumber)
                    || rightShouldBeSynchronized.Contains(SynchronizationIssue.MismatchProgramType))
                {
                    SynchronizeRepository();
                    messenger.Publish(new ConnectStatusMessage(this) { Status = ConnectionProgressStatus.SynchronizationPerformed, DebugText = "Synchronization performed", Side = Side.Unknown });
                }
                else if (leftShouldBeSynchronized.Contains(SynchronizationIssue.MismatchLastFittingId)
                         || leftShouldBeSynchronized.Contains(SynchronizationIssue.MismatchSerialNumber)
                         || rightShouldBeSynchronized.Contains(SynchronizationIssue.MismatchLastFittingId)
                         || rightShouldBeSynchronized.Contains(SynchronizationIssue.MismatchSerialNumber))
                {
                    // A side is synchronized when its list holds any issue, not only the fitting
                    // id or serial one.
                    if (rightShouldBeSynchronized.Any())
                    {
                        SynchronizeRepository(devices[Side.Right], false);
                    }

                    if (leftShouldBeSynchronized.Any())
                    {
                        SynchronizeRepository(devices[Side.Left], false);
                    }

                    // The no-program-changed message is published only when the repository holds
                    // Plus or PlusStreaming programs.
                    var shouldSynchronizeActiveProgram = programRepository.Programs.Any(x => x.ProgramType == ProgramType.Plus || x.ProgramType == ProgramType.PlusStreaming);
                    if (shouldSynchronizeActiveProgram)
                    {
                        messenger.Publish(new ConnectStatusMessage(this) { Status = ConnectionProgressStatus.SynchronizationPerformedNoProgramChanged, DebugText = "Synchronization detected, no program changed", Side = Side.Unknown });
                    }
                }
                else if (isCalledAfterConnect)
                {
                    // When nothing mismatches and the call follows a connect, statistics are
                    // scheduled.
                    SendProgramStatistics();
                }
            }
        }

        private void SynchronizeRepository()
        {
            try
            {
                // Started and Ended bracket the whole run; the finally block raises Ended even if
                // synchronization throws.
                RepositorySynchronizationStarted?.Invoke(this, EventArgs.Empty);
                messenger.Publish(new ConnectStatusMessage(this) { Status = ConnectionProgressStatus.RefittingStarted, DebugText = "" });

                if (devices[Side.Right].Available)
                {
                    SynchronizeRepository(devices[Side.Right], true);
                }

                if (devices[Side.Left].Available)
                {
                    SynchronizeRepository(devices[Side.Left], true);
                }

                // Active programs are reselected for both sides after the repository changes;
                // SelectActiveProgramInDevice skips a side with no processor.
                SelectActiveProgramInDevice(Devices[Side.Right], ConnectionMode, programRepository);
                SelectActiveProgramInDevice(Devices[Side.Left], ConnectionMode, programRepository);
                messenger.Publish(new ConnectStatusMessage(this) { Status = ConnectionProgressStatus.RefittingFinished, DebugText = "" });
            }
            finally
            {
                RepositorySynchronizationEnded?.Invoke(this, EventArgs.Empty);
            }
        }

        private static void SelectActiveProgramInDevice(IConnectionDevice device, ConnectionMode connectionMode, IProgramRepository programRepository)
        {
            if (device.GetSoundprocessor() != null)
            {
                var side = ConnectionServiceHelper.GetProgramSideForDevice(device, connectionMode);
                var activeProgramNumber = device.ActiveProgramNumber;
                // Picks the first program with the device's active number, its program side and an
                // Original, Streaming or LiveListen type; no match leaves the device with an empty
                // program id.
                var matchingProgram = programRepository.Programs.FirstOrDefault(x => x.ProgramNumber == activeProgramNumber
                                                                                    && x.Side == side
                                                                                    && (x.ProgramType == ProgramType.Original || x.ProgramType == ProgramType.Streaming || x.ProgramType == ProgramType.LiveListen));
                device.ProgramId = matchingProgram == null ? string.Empty : matchingProgram.Id;
            }
        }

        private static void SendProgramStatistics()
        {
            // A new timer is created on each call; the statistics run after the 5 second timeout
            // fires.
            var sendProgramStatisticsTimer = new DiscardableTimer();
            sendProgramStatisticsTimer.SetTimeoutAndDiscardOldTimeouts(TimeSpan.FromSeconds(5));
            sendProgramStatisticsTimer.Timeout += (sender, args) =>
            {
                var dataLogService = Mvx.IoCProvider.Resolve<IDataLogService>();
                dataLogService.HandleProgramStatistics(false);
            };
        }

        private void SynchronizeRepository(IConnectionDevice connectionDevice, bool isFullSynchronization)
        {
            RepositorySynchronizer.Synchronize(connectionDevice, ConnectionMode, settingsService, programRepository, locationRepository, isFullSynchronization);
        }

        private static bool TryToConnectForNumberOfTimesIfConnectFails(ISoundProcessor soundProcessor)
        {
            // With two retries allowed, Connect runs at most twice; only
            // CouldNotConnectToSoundProcessorException leads to another attempt, after a 100 ms
            // pause, and any other exception returns false at once.
            for (var i = 0; i < NUMBER_OF_RETRIES_ON_CONNECTION_FAILURE; i++)
            {
                try
                {
                    soundProcessor.Connect();
                    // Treble and bass are set to level 0 right after connecting; an exception here
                    // is handled by the same catch clauses as Connect.
                    soundProcessor.ActiveProgram.SetTrebleAndBassLevel(0, 0, true); // To be Safe
                    return true;
                }
                catch (CouldNotConnectToSoundProcessorException)
                {
                    ThreadingHelper.Sleep(100);
                    // Continue loop
                }
                catch (SoundProcessorNotConnectedToBluetoothException)
                {
                    return false;
                }
                catch
                {
                    return false;
                }
            }

            return false;
        }

        private void InitializeProgramRepositoryForSide(Side side, bool isRefitted)
        {
            lock (initializeProgramRepositoryLock)
            {
                var device = Devices[side];
                // A side in live listen only gets its live-listen program; the repository is not
                // initialized and the reset event is not set on this path.
                if (device.Available && device.IsInLiveListenMode)
                {
                    HandleSoundProcessorLiveListenModeStartedOnSide(device.Side);
                    return;
                }

                // Picks the demo or standard repository before initializing, since live-listen
                // handling may have left PhoneStreaming selected.
                programRepository.SwitchToRepository(settingsService.DemoMode ? ProgramRepositoryType.Demo : ProgramRepositoryType.Standard);
                RepositorySynchronizer.InitializeProgramRepositoryForSide(device, ConnectionMode, settingsService, programRepository, locationRepository, isRefitted);
                SelectActiveProgramInDevice(device, ConnectionMode, programRepository);
                messenger.Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.ProgramDidChange });
                // Signals waiting location changes that a repository has been initialized.
                initializeRepositoryManualResetEvent.Set();
            }
        }

        /// <summary>
        /// Every status is published. Only Searching, Disconnected and BluetoothStateOff re-arm the
        /// diagnostic timer, which discards the previous timeout; Connected discards it.
        /// </summary>
        private void SetConnectionStatus(ConnectionProgressStatus status, string debugText, Side side)
        {
            CurrentConnectionStatus = status;
            messenger.Publish(new ConnectStatusMessage(this) { Status = CurrentConnectionStatus, DebugText = debugText, Side = side });

            switch (CurrentConnectionStatus)
            {
                case ConnectionProgressStatus.Searching:
                case ConnectionProgressStatus.Disconnected:
                case ConnectionProgressStatus.BluetoothStateOff:
                    // -= then += keeps one handler across repeated arming.
                    diagnosticProgressTimer.Timeout -= HandleDiagnosticProgressTimerElapse;
                    diagnosticProgressTimer.Timeout += HandleDiagnosticProgressTimerElapse;
                    // Example: Searching with Bluetooth on arms a 13000 ms timeout, and
                    // BluetoothStateOff arms 3000 ms. Statuses such as Connecting or
                    // NoDevicesFound leave any pending timeout running.
                    diagnosticProgressTimer.SetTimeoutAndDiscardOldTimeouts(IsBluetoothEnabled == false ? TimeSpan.FromMilliseconds(DETECTION_INTERVAL_IN_MILLISECONDS_WHEN_BLUETOOTH_OFF) : TimeSpan.FromMilliseconds(DETECTION_INTERVAL_IN_MILLISECONDS));
                    break;
                case ConnectionProgressStatus.Connected:
                    diagnosticProgressTimer.DiscardOldTimeouts();
                    break;
            }
        }

        private void ReleaseAllResourcesAndRestartDetectionProcedureAgain()
        {
            // Drops every pending result and starts a fresh search; StartDetecting itself reports
            // BluetoothStateOff when Bluetooth is off.
            StopDetecting();
            detectedDevices.Clear();
            StartDetecting();
        }

        private void HandleBluetoothStateChanged(object sender, BluetoothStateChangedEventArgs e)
        {
            if (settingsService.DemoMode)
            {
                return;
            }

            if (e.State == BluetoothState.On)
            {
                // Turning Bluetooth on restarts detection unless the detector is monitoring
                // identifiers, in which case HandleMonitoredSoundProcessorDetected does the
                // reconnect.
                if (!soundProcessorDetector.IsMonitoringSoundProcessorIdentifiers)
                {
                    ReleaseAllResourcesAndRestartDetectionProcedureAgain();
                }
            }
            else
            {
                var hasSoundProcessorThatDoNotSupportAutoReconnect = false;
                foreach (var side in new[] { Side.Left, Side.Right })
                {
                    var soundProcessor = Devices[side].GetSoundprocessor();
                    // ConnectionChanged is detached before each disconnect, so a change raised by
                    // this disconnect does not reach HandleConnectionChange.
                    Devices[side].ConnectionChanged -= HandleConnectionChange;
                    Devices[side].Disconnect(false);
                    if (soundProcessor != null && !soundProcessor.AutoReconnectSupported)
                    {
                        hasSoundProcessorThatDoNotSupportAutoReconnect = true;
                    }
                }

                programRepository.SwitchToRepository(ProgramRepositoryType.Standard);

                // Pending connect passes are canceled and results cleared, so nothing connects
                // while Bluetooth is off.
                stopDetectIsPending = true;
                StopDetecting();
                detectedDevices.Clear();

                messenger.Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.LiveListenChange, Side = Side.Unknown });
                SetConnectionStatus(ConnectionProgressStatus.BluetoothStateOff, "The bluetooth hardware is turned off.", Side.Unknown);
                // If any processor lacks auto-reconnect, the detector monitors every stored
                // identifier, so those processors reconnect through
                // HandleMonitoredSoundProcessorDetected.
                if (hasSoundProcessorThatDoNotSupportAutoReconnect)
                {
                    soundProcessorDetector.MonitoredSoundProcessorDetected -= HandleMonitoredSoundProcessorDetected;
                    soundProcessorDetector.MonitoredSoundProcessorDetected += HandleMonitoredSoundProcessorDetected;
                    foreach (var monitoredSpIdentifier in GetKnownSoundProcessorIdentifiers(settingsService))
                    {
                        soundProcessorDetector.StartMonitoringSoundProcessor(monitoredSpIdentifier);
                    }
                }
            }

            // Fires for both on and off, after this service has reacted.
            BluetoothStateChanged?.Invoke(this, EventArgs.Empty);
        }

        private static IList<string> GetKnownSoundProcessorIdentifiers(ISettingsService settingsService)
        {
            var monitoredIdentifiers = new List<string>();
            // Right comes first, and null or empty identifiers are skipped; for example, with only
            // a left identifier stored the result is a one-item list holding it.
            var preferedIdentifiers = new[] { settingsService.GetSoundProcessorIdentifier(Side.Right), settingsService.GetSoundProcessorIdentifier(Side.Left) };

            foreach (var identifier in preferedIdentifiers)
            {
                if (!string.IsNullOrEmpty(identifier))
                {
                    monitoredIdentifiers.Add(identifier);
                }
            }

            return monitoredIdentifiers;
        }

        private IList<string> GetIdentifiersOfConnectedSoundProcessor()
        {
            var identifiers = new List<string>();

            // Only available devices contribute, right before left.
            var loopDevices = new[] { Devices[Side.Right], Devices[Side.Left] };
            foreach (var device in loopDevices)
            {
                if (device.Available)
                {
                    identifiers.Add(device.Identifier);
                }
            }

            return identifiers;
        }

        private ConnectionMode GetCurrentConnectionMode()
        {
            var loopSides = new[] { Side.Left, Side.Right };
            foreach (var side in loopSides)
            {
                // The first side with a bimodal pair decides: sync enabled gives BilateralSync,
                // downgraded to Bilateral when program counts or types differ; otherwise
                // Bilateral.
                if (Devices[side] != null && Devices[side].HasBimodalPair)
                {
                    ConnectionMode connectionMode = Devices[side].ControlSyncEnabled ? ConnectionMode.BilateralSync : ConnectionMode.Bilateral;
                    if (connectionMode == ConnectionMode.BilateralSync && !DoSoundProcessorsHaveSameNumberAndAndSameProgramTypes())
                    {
                        return ConnectionMode.Bilateral;
                    }
                    return connectionMode;
                }
            }

            if (detectedDevices != null)
            {
                // Without a bimodal pair, pending results for both sides mean Bilateral; anything
                // else is Unilateral.
                if (detectedDevices.Any(detectInformation => detectInformation.Side == Side.Right) && detectedDevices.Any(detectInformation => detectInformation.Side == Side.Left))
                {
                    return ConnectionMode.Bilateral ;
                }
            }

            return ConnectionMode.Unilateral;
        }

        private bool DoSoundProcessorsHaveSameNumberAndAndSameProgramTypes()
        {
            // With both sides connected, program counts and program types by program number must
            // match; live listen on either side counts as a match.
            if (Devices[Side.Left].Available && Devices[Side.Right].Available)
            {
                if (IsAnySoundProcessorInLiveListenMode())
                {
                    return true;
                }

                if (Devices[Side.Left].GetNumberOfPrograms() != Devices[Side.Right].GetNumberOfPrograms())
                {
                    return false;
                }

                var leftProgramTypeListOrderedByProgramNumber = Devices[Side.Left].GetProgramTypesOrderByProgramNumber();
                var rightProgramTypeListOrderedByProgramNumber = Devices[Side.Right].GetProgramTypesOrderByProgramNumber();
                // Example: left types Original, Streaming and right types Original, Original
                // differ at index 1, so the result is false.
                for (var i = 0; i < leftProgramTypeListOrderedByProgramNumber.Count; i++)
                {
                    if (leftProgramTypeListOrderedByProgramNumber[i] != rightProgramTypeListOrderedByProgramNumber[i])
                    {
                        return false;
                    }
                }

                return true;
            }
            // Unless both sides are connected, only the counts of Original programs per side in
            // the repository are compared; for example, 0 and 0 match.
            var rightOriginalPrograms = programRepository.Programs.Where(p => p.Side == ProgramSide.Right && p.ProgramType == ProgramType.Original);
            var leftOriginalPrograms = programRepository.Programs.Where(p => p.Side == ProgramSide.Left && p.ProgramType == ProgramType.Original);

            return (rightOriginalPrograms.Count() == leftOriginalPrograms.Count());
        }
    }
}
