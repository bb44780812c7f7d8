/*
 * Wraps one Bluetooth peripheral as a sound processor, keeping cached microphone, stream, active
 * slot, program and battery values that the property getters return and that notifications,
 * reconnects and writes update. Connect runs the setup in a fixed order: link the peripheral,
 * discover services, read the short status record from the P-five service, discover the main
 * service's characteristics, rebuild the program list when needed, then attach the peripheral
 * handlers and start characteristic notifications. Incoming notifications are routed through
 * FireCharacteristicValueChangedEvent, which refreshes the cache and raises the matching events.
 * An automatic reconnect re-reads the cache and raises events only for values that changed. Most
 * read and write failures end in DisconnectAndRaiseConnectionLostEvent instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using Oblalin;
using Oblalin.SmartApp.LowLevel.Common;
using Audiology.General;
using AlveTro.ISoundProcessors;


namespace AlveTro.SoundProcessors
{
    /// <summary>
    /// Subclasses supply CreateProgram. Every other member works on the shared cached fields and on
    /// the two characteristic arrays, so those arrays must be discovered by Connect before any
    /// property setter, mute call or program change can reach the device.
    /// </summary>
    abstract class SoundProcessorBase : ISoundProcessor, IDisconnectablePeripheral
    {
        /// <summary>
        /// Returned by RssiLevel whenever there is no usable reading, and also the floor applied in
        /// GetCalibratedRssiLevel.
        /// </summary>
        const int NO_RSSI_SIGNAL = -100;
        /// <summary>
        /// Added to the raw RSSI before the divisor is chosen; a raw value of -75 becomes -40.
        /// </summary>
        const int RSSI_SIGNAL_OFFSET = 35;

        /// <summary>
        /// Replaced by PrepareForReuse; all event subscriptions in this class are made on the
        /// current instance.
        /// </summary>
        IPeripheral peripheral;
        /// <summary>
        /// Main-service characteristics, null until ReadOblalinServicesAndCharacteristics succeeds
        /// and kept across later connects.
        /// </summary>
        protected ICharacteristic[] OblalinCharacteristics = null;
        /// <summary>
        /// P-five service characteristics; their GetData status record supplies the first cached
        /// levels, the available-program bits and the fitting id.
        /// </summary>
        ICharacteristic[] OblalinPFiveCharacteristics = null;
        /// <summary>
        /// Last non-zero microphone level set through this object; 0 means none was recorded, and
        /// unmute then falls back to the default constant.
        /// </summary>
        int micLevelValueBeforeMute;
        int streamLevelValueBeforeMute;
        /// <summary>
        /// Index is program number minus one; numbers run 1..n over the available slots, and a live
        /// listen program, when present, is appended last.
        /// </summary>
        protected IList<ISoundProcessorProgram> programs;
        /// <summary>
        /// Source for the RSSI polling loop; null while no loop has been started or after
        /// StopReadingRssiLevel.
        /// </summary>
        CancellationTokenSource readRssiLevelCancellationToken;
        bool isInLiveListenMode;
        /// <summary>
        /// Set before the app writes the microphone level so that the resulting notification
        /// updates the cache without raising volume or mute events; cleared by that notification or
        /// by an active-slot notification.
        /// </summary>
        bool microphoneVolumeChangeEventIgnore;
        BatteryLevel lastReceivedBatteryLevel;
        int lastKnownVolumeLevel;
        int lastKnownStreamLevel;
        /// <summary>
        /// Derived from lastKnownActiveSlotNumber by SetLastKnownProgramNumber; it stays unchanged
        /// when no program has that slot.
        /// </summary>
        int lastKnownProgramNumber;
        /// <summary>
        /// Slot number reported by the device; live listen mode is decided from this value alone in
        /// IsLiveListenOn.
        /// </summary>
        int lastKnownActiveSlotNumber;
        /// <summary>
        /// Empty until the first full read; an empty or differing id makes
        /// ShouldReadAllCharacteristics request a full rebuild.
        /// </summary>
        string lastKnownFittingId;
        /// <summary>
        /// True for the whole of Connect; State then reports Connecting and a second Connect
        /// returns at once.
        /// </summary>
        bool isConnecting;
        /// <summary>
        /// Set by ChangeActiveProgram so that the next active-slot notification waits one second
        /// before raising ActiveProgramChanged, after which it is cleared.
        /// </summary>
        bool programChangeRequestedWithinApplication;

        /// <summary>
        /// Called with a 1-based program number and the 0-based slot index taken from the
        /// available-program bits, and for the live listen program with number Count + 1 and the
        /// active slot.
        /// </summary>
        public abstract ISoundProcessorProgram CreateProgram(int programNumber, int slotNumber);

        public event EventHandler MuteStateChanged;
        public event EventHandler ActiveProgramChanged;
        public event EventHandler Connecting;
        public event EventHandler<SoundProcessorConnectionChangedEventArgs> ConnectedChanged;
        public event EventHandler BatteryLevelChanged;
        public event EventHandler MicrophoneVolumeLevelChanged;
        public event EventHandler StreamVolumeLevelChanged;
        public event EventHandler RssiLevelChanged;
        public event EventHandler LiveListenStarted;
        public event EventHandler LiveListenEnded;

        /// <summary>
        /// Static, so RssiLevel reads on all instances are serialized through this one lock.
        /// </summary>
        static readonly object rssiLevelLock = new object();

        /// <summary>
        /// Side may arrive as Unknown; Connect then reads it from the device.
        /// </summary>
        protected SoundProcessorBase(IDetectInformation detectInformation)
        {
            peripheral = (IPeripheral)detectInformation.Peripheral;
            programs = new List<ISoundProcessorProgram>();
            Information = new SoundProcessorInformation(
                detectInformation.ManufacturerName,
                detectInformation.SoundProcessorModel,
                detectInformation.SoundProcessorSerialNumber,
                "",
                detectInformation.SoundProcessorFirmwareVersion,
                detectInformation.SoundProcessorHardwareVersion,
                peripheral.Identifier,
                detectInformation.OtherId);
            Side = detectInformation.Side;
        }

        public Side Side { get; private set; }

        /// <summary>
        /// isConnecting takes precedence over the peripheral's own state, so the RSSI loop and
        /// RssiLevel treat a connect in progress as not connected.
        /// </summary>
        public State State
        {
            get
            {
                if (isConnecting)
                    return State.Connecting;
                return PeripheralService.GetStateFromPeripheralState(peripheral.State);
            }
        }

        /// <summary>
        /// Mute is not a separate flag; it is derived from the cached level being 0, as it is for
        /// the stream.
        /// </summary>
        public bool MicrophoneMuted
        {
            get { return MicrophoneVolumeLevel == 0; }
        }

        public bool StreamMuted
        {
            get { return StreamVolumeLevel == 0; }

        }

        /// <summary>
        /// The getter returns the cache only; the setter writes the value, reads it back with a
        /// forced read into the cache, and records non-zero values for unmute.
        /// </summary>
        public int MicrophoneVolumeLevel
        {
            get
            {
                return this.lastKnownVolumeLevel;
            }
            set
            {
                try
                {
                    // The write triggers a notification; this flag makes that notification update
                    // the cache silently, so callers such as MuteMicrophone raise the events
                    // themselves.
                    microphoneVolumeChangeEventIgnore = true;
                    ICharacteristic micLevelCharacteristic = OblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.MicBaseLevelCharacteristicUuid);
                    micLevelCharacteristic.WriteIntValue(value);
                    // The cache takes the value read back, not the requested one, so it reflects
                    // what the device holds.
                    this.lastKnownVolumeLevel = micLevelCharacteristic.ReadIntValue(true);
                    if (value != 0)
                        micLevelValueBeforeMute = value;
                }
                catch
                {
                    // Any exception, including a lookup on characteristics that were never
                    // discovered, ends in a failure disconnect rather than reaching the caller.
                    DisconnectAndRaiseConnectionLostEvent();
                }
            }
        }

        public int StreamVolumeLevel
        {
            get
            {
                return this.lastKnownStreamLevel;
            }
            set
            {
                // While the active slot is a live listen or phone clip slot, writes are dropped
                // and the cache is held at the fixed value set in
                // ReadAndRefreshStreamingLevelCharacteristic.
                if (IsLiveListenOn())
                    return;
                try
                {
                    ICharacteristic streamLevelCharacteristic = OblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.StreamLevelCharacteristicUuid);
                    streamLevelCharacteristic.WriteIntValue(value);
                    lastKnownStreamLevel = streamLevelCharacteristic.ReadIntValue(true);
                }
                catch
                {
                    DisconnectAndRaiseConnectionLostEvent();
                }
                if (value != 0)
                    streamLevelValueBeforeMute = value;
            }
        }

        public BatteryLevel BatteryLevel
        {
            get { return lastReceivedBatteryLevel; }
        }

        /// <summary>
        /// Returns the calibrated peripheral RSSI only when connected and a reading exists;
        /// otherwise, or when calibration throws, it returns -100, and a throw also disconnects.
        /// </summary>
        public int RssiLevel
        {
            get
            {
                lock (rssiLevelLock)
                {
                    if (State == State.Connected)
                    {
                        if (peripheral.RssiLevel != null)
                        {
                            try
                            {
                                return GetCalibratedRssiLevel(peripheral.RssiLevel.Value);
                            }
                            catch
                            {
                                DisconnectAndRaiseConnectionLostEvent();
                            }
                            return NO_RSSI_SIGNAL;
                        }
                    }
                    return NO_RSSI_SIGNAL;
                }
            }
        }

        /// <summary>
        /// A cached program number of -1 disconnects and falls back to program 1; the lookup goes
        /// through GetProgram and throws when that number exceeds the program count.
        /// </summary>
        public ISoundProcessorProgram ActiveProgram
        {
            get
            {
                if (lastKnownProgramNumber == -1)
                {
                    Disconnect();
                    lastKnownProgramNumber = 1;
                }
                return GetProgram(lastKnownProgramNumber);
            }
        }

        public ISoundProcessorInformation Information { get; }

        public IList<ISoundProcessorProgram> Programs
        {
            get { return programs; }
        }

        /// <summary>
        /// Reads the data logging string from the device on every access and converts it against
        /// the current program list; the Cast throws InvalidCastException if any program does not
        /// derive from SoundProcessorProgramBase.
        /// </summary>
        public IDataLogging DataLogging
        {
            get
            {
                return CharacteristicValueConverter.GetDataLoggingFromString(GetDataLoggingInformation(), Programs.Cast<SoundProcessorProgramBase>().ToList());
            }
        }

        /// <summary>
        /// Connect sets the backing field directly instead of this setter, so no sleep and no
        /// ActiveProgramChanged happen there; it raises LiveListenStarted itself.
        /// </summary>
        public bool IsInLiveListenMode
        {
            get { return isInLiveListenMode; }
            protected set
            {
                // Events fire only on an actual change; the one-second sleep and the
                // ActiveProgramChanged event run on the calling thread.
                if (isInLiveListenMode != value)
                {
                    isInLiveListenMode = value;
                    if (isInLiveListenMode)
                        RaiseLiveListenStartedEvent();
                    else
                        RaiseLiveListenEndedEvent();
                    // raise active changed event since sound processor always switches to program after even if in live listen
                    ThreadingHelper.Sleep(1000);
                    RaiseActiveProgramChangedEvent();
                }
            }
        }

        public bool AutoReconnectSupported
        {
            get
            {
                return peripheral.AutoReconnectSupported;
            }
        }

        /// <summary>
        /// Set during a full read from the first byte of the control-sync-disabled value: a byte of
        /// 1 gives false, any other byte gives true.
        /// </summary>
        public bool ControlSyncEnabled { get; private set; }

        /// <summary>
        /// Program numbers are 1-based: with three programs, number 3 maps to index 2 and number 4
        /// throws here; number 0 or below throws from the List indexer instead.
        /// </summary>
        public ISoundProcessorProgram GetProgram(int programNumber)
        {
            if (programNumber > programs.Count)
                throw new ArgumentOutOfRangeException("Program with specified program number does not exist");
            return programs[programNumber - 1];
        }

        /// <summary>
        /// Returns the first streaming program, or null when there is none; only the live listen
        /// slot gets its name replaced.
        /// </summary>
        public ISoundProcessorProgram GetLiveListenProgram(string deviceHardwareName)
        {
            var liveListenProgram = programs.FirstOrDefault(program => program.IsStreaming);
            var liveListenProgramAsProgramBase = liveListenProgram as SoundProcessorProgramBase;
            // deviceHardwareName is only needed for live listen program with slot number = 9
            if (liveListenProgram != null && liveListenProgramAsProgramBase.SlotNumber == ISoundProcessors.Constants.LIVE_LISTEN_SLOT_NUMBER)
                liveListenProgramAsProgramBase.Name = deviceHardwareName;
            return liveListenProgram;
        }

        /// <summary>
        /// Ignored during live listen. It writes the program's slot number, not its program number;
        /// with programs 1, 2, 3 on slots 0, 1, 3, program 3 writes 3. The cache changes only when
        /// the device's notification arrives.
        /// </summary>
        public void ChangeActiveProgram(int programNumber)
        {
            if (IsInLiveListenMode)
                return;
            if (programNumber > programs.Count)
                throw new ArgumentOutOfRangeException("The specified program number exceeds the number of available programs. ");
            try
            {
                // Set before the write, so the notification handler sees it even if the
                // notification arrives quickly.
                this.programChangeRequestedWithinApplication = true;
                var slotNumber = ((SoundProcessorProgramBase)GetProgram(programNumber)).SlotNumber;
                ICharacteristic activeProgramCharacteristic = OblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.DataCommandCharacteristicUuid);
                activeProgramCharacteristic.WriteIntValue(slotNumber);
            }
            catch
            {
                DisconnectAndRaiseConnectionLostEvent();
            }
        }

        /// <summary>
        /// Does not wait for a result; the new value comes back through the peripheral's
        /// RssiLevelChanged event and is read through RssiLevel.
        /// </summary>
        public void ReadRssi()
        {
            peripheral.ReadRssiLevelAsync();
        }

        /// <summary>
        /// Saves the current level and writes 0; because the setter suppresses the echo
        /// notification, MuteStateChanged is raised here, while MicrophoneVolumeLevelChanged is not
        /// raised for this change.
        /// </summary>
        public void MuteMicrophone()
        {
            if (!MicrophoneMuted)
            {
                micLevelValueBeforeMute = MicrophoneVolumeLevel;
                MicrophoneVolumeLevel = 0;
                RaiseMuteStateChangedEvent();
            }
        }

        /// <summary>
        /// Restores the saved level, or the default constant when the saved level is 0, and raises
        /// MuteStateChanged directly for the same reason as MuteMicrophone.
        /// </summary>
        public void UnmuteMicrophone()
        {
            if (MicrophoneMuted)
            {
                MicrophoneVolumeLevel = (micLevelValueBeforeMute == 0 ? ISoundProcessors.Constants.DEFAULT_VOLUME_AND_STREAM_WHEN_SP_UNMUTED : micLevelValueBeforeMute);
                RaiseMuteStateChangedEvent();
            }
        }

        /// <summary>
        /// No event is raised here; the stream notification that follows the write raises
        /// StreamVolumeLevelChanged and MuteStateChanged.
        /// </summary>
        public void MuteStream()
        {
            if (!StreamMuted)
                StreamVolumeLevel = 0;
        }

        public void UnmuteStream()
        {
            // The saved stream level changes only through the setter, so levels changed on the
            // device itself are not restored; the default is used when nothing non-zero was ever
            // set.
            if (StreamMuted)
                StreamVolumeLevel = (streamLevelValueBeforeMute == 0 ? ISoundProcessors.Constants.DEFAULT_VOLUME_AND_STREAM_WHEN_SP_UNMUTED : streamLevelValueBeforeMute);
        }

        /// <summary>
        /// Blocks the caller. On success it raises ConnectedChanged with ConnectedByUser before
        /// notifications start. Insufficient encryption disconnects and raises ConnectionLost
        /// without throwing; other failures throw either CouldNotConnectToSoundProcessorException
        /// or SoundProcessorNotConnectedToBluetoothException.
        /// </summary>
        public void Connect()
        {
            // A concurrent call does not wait for the running connect; it returns immediately.
            if (isConnecting)
                return;
            try
            {
                isConnecting = true;
                RaiseConnectingEvent();
                // Removed so that the reconnect handler does not react to this user-started
                // connect.
                peripheral.Connected -= HandlePeripheralConnected;
                if (peripheral.State != PeripheralState.Connected)
                {
                    try
                    {
                        // The lambda signals when the peripheral reports Connected; the wait ends
                        // either on that signal or after PERIPHERAL_EVENTS_WAITING_TIME.
                        var evt = new ManualResetEvent(false);
                        peripheral.Connected += (sender, e) => evt.Set();
                        peripheral.ConnectAsync();
                        var connectionSuccess = evt.WaitOne(ISoundProcessors.Constants.PERIPHERAL_EVENTS_WAITING_TIME);
                        if (!connectionSuccess)
                        {
                            isConnecting = false;
                            throw new CouldNotConnectToSoundProcessorException("Could not connect to sound processor");
                        }
                    }
                    catch
                    {
                        // The exception thrown on timeout is caught here as well, so every failure
                        // of the link step leaves this block as a parameterless
                        // CouldNotConnectToSoundProcessorException.
                        isConnecting = false;
                        throw new CouldNotConnectToSoundProcessorException();
                    }
                }
                // Handlers stay detached during setup so no connection events reach listeners
                // before the setup completes; they are attached once, further down.
                peripheral.Connected -= HandlePeripheralConnected;
                peripheral.Disconnected -= HandlePeripheralDisconnected;
                peripheral.BluetoothStateChanged -= HandleBluetoothStateChanged;
                try
                {
                    // Each check aborts setup with SoundProcessorNotConnectedToBluetoothException
                    // as soon as the link drops; the general catch below passes that type through
                    // unwrapped.
                    CheckPeripheralStateAndThrowNotConnectedExceptionIfNotConnected();
                    var discoveredServices = DiscoverServices();
                    CheckPeripheralStateAndThrowNotConnectedExceptionIfNotConnected();
                    // Must run before the next two steps, which read the P-five GetData record.
                    ReadOblalinPFiveCharacteristics(discoveredServices);
                    CheckPeripheralStateAndThrowNotConnectedExceptionIfNotConnected();
                    // Seeds the slot, microphone and stream cache from the status bytes before the
                    // main service is necessarily known.
                    RefreshCachedSoundProcessorData();
                    // Programs are taken from the short status record here because
                    // OblalinCharacteristics may not be discovered yet on a first connect.
                    var availableProgramsString = GetAvailableProgramsStringFromCharacteristic(OblalinPFiveCharacteristics.GetCharacteristicByKey(CharacteristicConstants.GetDataCharacteristicUuid));
                    // OblalinCharacteristics is kept across connects and cleared only by
                    // PrepareForReuse, so discovery of the main service is skipped when it is
                    // already known.
                    if (OblalinCharacteristics == null)
                        ReadOblalinServicesAndCharacteristics(discoveredServices);
                    // A full read rebuilds the program list, the fitting id, control sync and the
                    // other network address; it is skipped when the fitting id and the program
                    // count still match.
                    if (ShouldReadAllCharacteristics(availableProgramsString))
                        ReadAllOblalinCharacteristicsAndCreatePrograms(discoveredServices, availableProgramsString);
                    // Read only when the detect information did not give a side.
                    if (Side == Side.Unknown)
                        Side = GetSoundProcessorSide();
                    // Runs after any program rebuild so the slot maps onto the current list.
                    SetLastKnownProgramNumber();
                    lastReceivedBatteryLevel = GetBatteryLevelFromValue(GetBatteryLevelFromCharacteristic(OblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.BatteryLevelCharacteristicUuid), true));
                }
                catch (InsufficientEncryptionException)
                {
                    // This case reports a lost connection through the event instead of throwing.
                    Disconnect();
                    RaiseConnectedChangedEvent(ConnectionChangeReason.ConnectionLost);
                    return;
                }
                catch (Exception ex)
                {
                    // Disconnects first, so the link is closed before any exception leaves.
                    Disconnect();
                    if (ex is SoundProcessorNotConnectedToBluetoothException)
                        throw;
                    throw new CouldNotConnectToSoundProcessorException("Could not read any data from sound processor due to: " + ex.Message);
                }
                bool isConnectedInLiveListenMode = false;
                try
                {
                    // Re-reads the active slot from the main service, replacing the value taken
                    // from the status record.
                    lastKnownActiveSlotNumber = OblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.DataCommandCharacteristicUuid).ReadIntValue(true);
                    // Only the flag is set here, and no live listen program is added to the list
                    // at this point; LiveListenStarted is raised after ConnectedChanged further
                    // down.
                    if (IsLiveListenOn())
                    {
                        isInLiveListenMode = true;
                        isConnectedInLiveListenMode = true;
                    }
                }
                catch
                {
                    Disconnect();
                    throw new CouldNotConnectToSoundProcessorException("Could not check whether sound processor was in live listen mode");
                }
                // A drop that happens after the reads still fails the connect instead of reporting
                // success.
                if (peripheral.State == PeripheralState.Connected)
                {
                    isConnecting = false;
                    RaiseConnectedChangedEvent(ConnectionChangeReason.ConnectedByUser);
                }
                else
                {
                    Disconnect();
                    throw new SoundProcessorNotConnectedToBluetoothException("Failed to connect to sound processor.");
                }
                // Removing before adding keeps exactly one subscription per handler, even when
                // Connect runs again on the same peripheral.
                peripheral.Connected -= HandlePeripheralConnected;
                peripheral.Disconnected -= HandlePeripheralDisconnected;
                peripheral.BluetoothStateChanged -= HandleBluetoothStateChanged;
                peripheral.Connected += HandlePeripheralConnected;
                peripheral.Disconnected += HandlePeripheralDisconnected;
                peripheral.BluetoothStateChanged += HandleBluetoothStateChanged;
                if (isConnectedInLiveListenMode)
                    RaiseLiveListenStartedEvent();
                CheckPeripheralStateAndThrowNotConnectedExceptionIfNotConnected();
                // Notifications start only after listeners have been told about the connection.
                StartTrackingCharacteristicValueChange();
            }
            finally
            {
                // Clears the flag on every exit path, including the early return and the
                // exceptions.
                isConnecting = false;
            }
        }

        /// <summary>
        /// Stops notifications first, then requests a normal disconnect and waits up to two seconds
        /// for the Disconnected event; it returns after the timeout whether or not that event
        /// arrived.
        /// </summary>
        public void Disconnect()
        {
            StopTrackingCharacteristicValueChange();
            // workaround for ios to wait until characteristic notifying stopped
            ManualResetEvent evt = new ManualResetEvent(false);
            peripheral.Disconnected += (sender, e) => evt.Set();
            // HandlePeripheralDisconnected stays subscribed, so it still stops tracking and raises
            // ConnectedChanged from the peripheral's event.
            peripheral.DisconnectAsync(dueToFailure: false);
            evt.WaitOne(2000);
            isConnecting = false;
        }

        /// <summary>
        /// Raises no event itself. Any connection-lost report comes from
        /// HandlePeripheralDisconnected when the peripheral reports the disconnect, and that
        /// handler also stops the notifications. It is called from most catch blocks in the class.
        /// </summary>
        public void DisconnectAndRaiseConnectionLostEvent()
        {
            ManualResetEvent evt = new ManualResetEvent(false);
            peripheral.Disconnected += (sender, e) => evt.Set();
            // Waits at most 200 ms so that callers inside notification handling are not held up
            // long.
            peripheral.DisconnectAsync(dueToFailure: true);
            // to prevent raising of connection lost event two times
            evt.WaitOne(200);
            isConnecting = false;
        }

        /// <summary>
        /// The enum's numeric value is written as is; a failure disconnects and nothing is thrown.
        /// </summary>
        public void PlayMelody(Melody melody)
        {
            try
            {
                ICharacteristic playMelodyCharacteristic = OblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.MelodyCharacteristicUuid);
                playMelodyCharacteristic.WriteIntValue((int)melody);
            }
            catch
            {
                DisconnectAndRaiseConnectionLostEvent();
            }
        }

        /// <summary>
        /// Returns an empty string both when the characteristic lookup gives null and after a
        /// failure, which also disconnects.
        /// </summary>
        public string GetDataLoggingInformation()
        {
            try
            {
                ICharacteristic dataLogging = OblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.DataLoggingCharacteristicUuid);
                return dataLogging == null ? string.Empty : dataLogging.ReadStringValue(true);
            }
            catch
            {
                DisconnectAndRaiseConnectionLostEvent();
                return string.Empty;
            }
        }

        /// <summary>
        /// Replaces any running loop: the old token is cancelled and the handler is re-added, so it
        /// is subscribed only once.
        /// </summary>
        public void StartReadingRssiLevelAsync()
        {
            StopReadingRssiLevel();
            // StopReadingRssiLevel sets the readRssiLevelCancellationToken to null defensively
            peripheral.RssiLevelChanged += HandleRssiLevelChanged;
            readRssiLevelCancellationToken = new CancellationTokenSource();
            // The loop captures this token rather than the field, so nulling the field in
            // StopReadingRssiLevel does not affect the check.
            var token = readRssiLevelCancellationToken.Token;
            Task.Run((() =>
            {
                // The loop polls every 1.3 seconds and ends once the processor leaves Connected or
                // the token captured at start is cancelled, so a restart does not keep it running.
                while (State == State.Connected && !token.IsCancellationRequested)
                {
                    // Each pass only requests a reading; results arrive through
                    // HandleRssiLevelChanged.
                    ReadRssi();
                    Task.Delay(ISoundProcessors.Constants.RSSI_LEVEL_READING_TIME).Wait();
                }
            }));
        }

        /// <summary>
        /// Calling this with no loop running only removes the handler.
        /// </summary>
        public void StopReadingRssiLevel()
        {
            peripheral.RssiLevelChanged -= HandleRssiLevelChanged;
            if (readRssiLevelCancellationToken != null)
            {
                readRssiLevelCancellationToken.Cancel();
                readRssiLevelCancellationToken.Dispose();
                readRssiLevelCancellationToken = null;
            }
        }

        public void UnPair()
        {
            peripheral.UnPair();
        }

        /// <summary>
        /// Only the peripheral and both characteristic arrays change; the programs, cached levels
        /// and fitting id stay, so the next Connect rediscovers both services and compares the
        /// fitting id against the new device.
        /// </summary>
        public void PrepareForReuse(IDetectInformation detectInformation)
        {
            peripheral = (IPeripheral)detectInformation.Peripheral;
            this.OblalinPFiveCharacteristics = null;
            this.OblalinCharacteristics = null;
        }

        public override string ToString()
        {
            return String.Format("SP: SerialNumber: {0}\t Side: {1}\t State:{2} \t ControlSyncState:{3}\t IsInLiveListen:{4}\t NumberOfPrograms:{5}\t Model: {6}\t Firmware:{7}\t OtherNetworkAddress:{8}\n",
                                 Information?.SerialNumber, Side, State, ControlSyncEnabled, IsInLiveListenMode, Programs.Count, Information?.Model, Information?.FirmwareRevision, Information?.OtherNetworkAddress);
        }

        /// <summary>
        /// All Raise methods invoke handlers on the calling thread, which may be a notification
        /// thread or a Task.Run worker.
        /// </summary>
        protected void RaiseMuteStateChangedEvent()
        {
            if (MuteStateChanged != null)
                MuteStateChanged(this, EventArgs.Empty);
        }

        protected void RaiseActiveProgramChangedEvent()
        {
            if (ActiveProgramChanged != null)
                ActiveProgramChanged(this, EventArgs.Empty);
        }

        protected void RaiseConnectedChangedEvent(ConnectionChangeReason reason)
        {
            if (ConnectedChanged != null)
                ConnectedChanged(this, new SoundProcessorConnectionChangedEventArgs(reason));
        }

        protected void RaiseBatteryLevelChangedEvent()
        {
            if (BatteryLevelChanged != null)
                BatteryLevelChanged(this, EventArgs.Empty);
        }

        protected void RaiseMicrophoneVolumeLevelChangedEvent()
        {
            if (MicrophoneVolumeLevelChanged != null)
                MicrophoneVolumeLevelChanged(this, EventArgs.Empty);
        }

        protected void RaiseStreamVolumeLevelChangedEvent()
        {
            if (StreamVolumeLevelChanged != null)
                StreamVolumeLevelChanged(this, EventArgs.Empty);
        }

        protected void RaiseRssiLevelChangedEvent()
        {
            if (RssiLevelChanged != null)
                RssiLevelChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only CouldNotReadCharacteristicValueException leads to a disconnect; any other exception
        /// propagates to the caller.
        /// </summary>
        protected virtual void ReadAllSoundProcessorCharacteristics()
        {
            try
            {
                foreach (var characteristicKey in CharacteristicConstants.SOUND_PROCESSOR_CHARACTERISTICS_TO_READ)
                {
                    OblalinCharacteristics.GetCharacteristicByKey(characteristicKey).ReadData();
                }
            }
            catch (CouldNotReadCharacteristicValueException)
            {
                DisconnectAndRaiseConnectionLostEvent();
            }
        }

        /// <summary>
        /// Values 3 or below are Low, 4 to 7 are Mid and 8 or above are High; for example 5 gives
        /// Mid and 8 gives High.
        /// </summary>
        protected virtual BatteryLevel GetBatteryLevelFromValue(int batteryLevelValue)
        {
            if (batteryLevelValue <= 3)
                return BatteryLevel.Low;
            else if (batteryLevelValue > 7)
                return BatteryLevel.High;
            else
                return BatteryLevel.Mid;
        }

        void RaiseConnectingEvent()
        {
            if (Connecting != null)
                Connecting(this, EventArgs.Empty);
        }

        void RaiseLiveListenStartedEvent()
        {
            if (LiveListenStarted != null)
                LiveListenStarted(this, EventArgs.Empty);
        }

        void RaiseLiveListenEndedEvent()
        {
            if (LiveListenEnded != null)
                LiveListenEnded(this, EventArgs.Empty);
        }

        /// <summary>
        /// Both the live listen slot and the phone clip slot count as live listen.
        /// </summary>
        bool IsLiveListenOn()
        {
            return lastKnownActiveSlotNumber == ISoundProcessors.Constants.LIVE_LISTEN_SLOT_NUMBER || lastKnownActiveSlotNumber == ISoundProcessors.Constants.PHONE_CLIP_SLOT_NUMBER;
        }

        private void HandleRssiLevelChanged(object sender, EventArgs eventArgs)
        {
            RaiseRssiLevelChangedEvent();
        }

        /// <summary>
        /// Raw values at or below -100 return -100. Otherwise the offset is added and the value is
        /// divided by a band-dependent divisor, then rounded by Convert.ToInt32 to the nearest
        /// integer with halves going to even.
        /// </summary>
        static int GetCalibratedRssiLevel(int rssiLevel)
        {
            if (rssiLevel <= NO_RSSI_SIGNAL)
            {
                return NO_RSSI_SIGNAL;
            }

            // Worked values: raw -75 gives -40, which is not above -40 but is above -45, so it is
            // divided by 2 to give -20; raw -80 gives -45 and is divided by 1.6, -28.125, giving
            // -28; raw -99 gives -64 and is divided by 1.2, giving -53.
            double divisor = 1;
            var calibratedValue = rssiLevel + RSSI_SIGNAL_OFFSET;
            if (calibratedValue > -38)
            {
                divisor = 2.5;
            }
            if (calibratedValue > -40)
            {
                divisor = 2.2;
            }
            else if (calibratedValue > -45)
            {
                divisor = 2;
            }
            else if (calibratedValue > -50)
            {
                divisor = 1.6;
            }
            else if (calibratedValue > -55)
            {
                divisor = 1.3;
            }
            else if (calibratedValue > -65)
            {
                divisor = 1.2;
            }

            return Convert.ToInt32(calibratedValue / divisor);
        }

        /// <summary>
        /// On failure this disconnects and returns Unknown, so Connect continues with an unknown
        /// side.
        /// </summary>
        Side GetSoundProcessorSide()
        {
            try
            {
                return CharacteristicValueConverter.ConvertToSide(OblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.WirelessDeviceSideCharacteristicUuid).ReadIntValue(true));
            }
            catch
            {
                DisconnectAndRaiseConnectionLostEvent();
            }
            return Side.Unknown;
        }

        /// <summary>
        /// Removes itself so it runs once per subscription, and re-adds the Disconnected handler
        /// exactly once.
        /// </summary>
        void HandlePeripheralConnected(object sender, ConnectedEventArgs e)
        {
            peripheral.Connected -= HandlePeripheralConnected;
            peripheral.Disconnected -= HandlePeripheralDisconnected;
            peripheral.Disconnected += HandlePeripheralDisconnected;
            var connectionChangeReason = e.Reason == ConnectedReason.ConnectedByUser ?
                                         ConnectionChangeReason.ConnectedByUser :
                                         ConnectionChangeReason.AutoReconnected;
            
            // An automatic reconnect is handled on a pool thread after a two-second pause; any
            // other reason raises ConnectedChanged directly, with AutoReconnected used for every
            // reason other than ConnectedByUser.
            if (e.Reason == ConnectedReason.AutoReconnected)
            {
                Task.Run(() =>
                {
                    ThreadingHelper.Sleep(2000);
                    HandlePeripheralReconnected();
                });
            }
            else
            {
                this.RaiseConnectedChangedEvent(connectionChangeReason);
            }
        }

        /// <summary>
        /// Ends live listen, stops notifications and detaches both connection handlers, then
        /// reports the change on a pool thread.
        /// </summary>
        void HandlePeripheralDisconnected(object sender, DisconnectedEventArgs e)
        {
            // Ending live listen goes through the IsInLiveListenMode setter, which sleeps one
            // second on this thread before raising ActiveProgramChanged.
            if(IsInLiveListenMode)
                this.HandleLiveListenModeEnded();
            StopTrackingCharacteristicValueChange();
            // workaround for ios which may sends connected event when disconnected 
            // weird behaviour when unpairing sound processor
            peripheral.Connected -= HandlePeripheralConnected;
            peripheral.Disconnected -= HandlePeripheralDisconnected;
            // Only a lost connection on a peripheral that supports auto reconnect keeps listening
            // for Connected, which is what starts HandlePeripheralReconnected.
            if (e.Reason == DisconnectedReason.ConnectionLost && peripheral.AutoReconnectSupported)
            {
                peripheral.Connected += HandlePeripheralConnected;
            }
            // Unexpected disconnects map to a lost connection, all others to a user disconnect.
            var reason = e.Reason == DisconnectedReason.ConnectionLost ? ConnectionChangeReason.ConnectionLost : ConnectionChangeReason.DisconnectedByUser;
            // Raised on a pool thread, so listeners run after this handler returns.
            Task.Run(() =>
            {
                RaiseConnectedChangedEvent(reason);
            });
        }

        /// <summary>
        /// Runs without isConnecting, so State shows the peripheral state throughout. Any exception
        /// raises ConnectionLost without calling Disconnect.
        /// </summary>
        void HandlePeripheralReconnected()
        {
            RaiseConnectingEvent();
            try
            {
                // Snapshots taken before the re-read, so that only the values that differ produce
                // change events at the end.
                int initialActiveSlotNumber = lastKnownActiveSlotNumber;
                int initialVolumeLevel = lastKnownVolumeLevel;
                int initialStreamLevel = lastKnownStreamLevel;
                var initialBatteryLevel = lastReceivedBatteryLevel;
                lastKnownActiveSlotNumber = OblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.DataCommandCharacteristicUuid).ReadIntValue(true);
                lastKnownVolumeLevel = OblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.MicBaseLevelCharacteristicUuid).ReadIntValue(true);
                lastKnownStreamLevel = OblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.StreamLevelCharacteristicUuid).ReadIntValue(true);
                lastReceivedBatteryLevel = GetBatteryLevelFromValue(GetBatteryLevelFromCharacteristic(OblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.BatteryLevelCharacteristicUuid), true));
                var availableProgramsString = GetAvailableProgramsStringFromCharacteristic(OblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.GetAvailableProgramsCharacteristicUuid));
                // Checked after the reads so that a reconnect which dropped again is reported as
                // lost instead of reconnected.
                if (State != State.Connected)
                {
                    RaiseConnectedChangedEvent(ConnectionChangeReason.ConnectionLost);
                    return;
                }
                // The available-program bits here come from the main service's characteristic, not
                // from the P-five status record used by Connect.
                if (ShouldReadAllCharacteristics(availableProgramsString))
                {
                    var discoveredServices = DiscoverServices();
                    ReadAllOblalinCharacteristicsAndCreatePrograms(discoveredServices, availableProgramsString);
                }
                else
                {
                    lastKnownFittingId = GetLastFittedId();
                    ((SoundProcessorInformation)Information).LastFittedID = lastKnownFittingId;
                }
                // Runs after any program rebuild so the slot maps onto the current list.
                SetLastKnownProgramNumber();

                // Starts monitoring in single (Background) thread and dont wait for this method to return control
                Task.Run(()=> StartTrackingCharacteristicValueChange());

                // Checked again because the full read and the notification start can overlap a new
                // drop.
                if (State != State.Connected)
                {
                    RaiseConnectedChangedEvent(ConnectionChangeReason.ConnectionLost);
                    return;
                }
                RaiseConnectedChangedEvent(ConnectionChangeReason.AutoReconnected);
                // Example: slot 2 before and slot 3 after raises ActiveProgramChanged; identical
                // values raise nothing.
                if (initialActiveSlotNumber != lastKnownActiveSlotNumber)
                    RaiseActiveProgramChangedEvent();
                if (initialVolumeLevel != lastKnownVolumeLevel)
                    RaiseMicrophoneVolumeLevelChangedEvent();
                if (initialStreamLevel != lastKnownStreamLevel)
                    RaiseStreamVolumeLevelChangedEvent();
                if (initialBatteryLevel != lastReceivedBatteryLevel)
                    RaiseBatteryLevelChangedEvent();
            }
            catch
            {
                RaiseConnectedChangedEvent(ConnectionChangeReason.ConnectionLost);
            }
        }

        /// <summary>
        /// Any state other than On ends live listen mode; turning Bluetooth back on does nothing
        /// here.
        /// </summary>
        void HandleBluetoothStateChanged(object sender, Oblalin.SmartApp.LowLevel.Common.BluetoothState e)
        {
            if (e != Oblalin.SmartApp.LowLevel.Common.BluetoothState.On)
                if (IsInLiveListenMode)
                    HandleLiveListenModeEnded();
        }

        /// <summary>
        /// Character i of the string is slot i, and '1' marks an available slot. With "1101", slots
        /// 0, 1 and 3 become programs 1, 2 and 3.
        /// </summary>
        private void CreateAndAddAllAvailablePrograms(string availablePrograms)
        {
            var slotCount = availablePrograms.Length;
            programs.Clear();
            int programNumber = 1;
            for (int slotNumber = 0; slotNumber < slotCount; slotNumber++)
            {
                CheckPeripheralStateAndThrowNotConnectedExceptionIfNotConnected();
                // The list is cleared first, so a drop detected by the check above leaves a
                // partial list behind the thrown exception.
                if (availablePrograms[slotNumber].ToString() == "1")
                {
                    programs.Add(CreateProgram(programNumber, slotNumber));
                    programNumber++;
                }
            }
        }
        
        /// <summary>
        /// Skipped entirely while the main characteristics are unknown; a failure in any
        /// subscription disconnects.
        /// </summary>
        private void StartTrackingCharacteristicValueChange()
        {
            if (OblalinCharacteristics != null)
            {
                var characteristicsWithNotifications = CharacteristicConstants.CHARACTERISTICS_WITH_NOTIFICATIONS.Select(characteristicKey =>
                    OblalinCharacteristics.GetCharacteristicByKey(characteristicKey)).ToList();
                try
                {
                    foreach (var characteristic in characteristicsWithNotifications)
                    {
                        // Removing before adding keeps a single subscription when tracking is
                        // started more than once.
                        characteristic.ValueUpdated -= HandleCharacteristicValueUpdatedEvent;
                        characteristic.ValueUpdated += HandleCharacteristicValueUpdatedEvent;
                        characteristic.StartNotifying();
                    }
                }
                catch
                {
                    DisconnectAndRaiseConnectionLostEvent();
                }
            }
        }

        /// <summary>
        /// Handlers are removed before StopNotifying, so no further values reach this object even
        /// if stopping fails.
        /// </summary>
        private void StopTrackingCharacteristicValueChange()
        {
            if (OblalinCharacteristics != null && OblalinCharacteristics.Any())
            {
                var characteristicsWithNotifications = CharacteristicConstants.CHARACTERISTICS_WITH_NOTIFICATIONS.Select(characteristicKey =>
                    OblalinCharacteristics.GetCharacteristicByKey(characteristicKey)).ToList();
                foreach (var characteristic in characteristicsWithNotifications)
                {
                    characteristic.ValueUpdated -= HandleCharacteristicValueUpdatedEvent;
                }

                try
                {
                    foreach (var characteristic in characteristicsWithNotifications)
                    {
                        characteristic.StopNotifying();
                    }
                }
                catch
                {
                    // When the device disconnects stopping the notifications fails silently
                }
            }
        }

        private void HandleCharacteristicValueUpdatedEvent(object sender, EventArgs eventArgs)
        {
            this.FireCharacteristicValueChangedEvent(sender as ICharacteristic);
        }

        /// <summary>
        /// Takes the 16 characters starting at index 24 of the forced-read hex text and converts
        /// them; a failure disconnects and returns an empty string, which then never matches a
        /// stored id.
        /// </summary>
        private string GetLastFittedId()
        {
            try
            {
                var lastFittedId = OblalinPFiveCharacteristics.GetCharacteristicByKey(CharacteristicConstants.GetDataCharacteristicUuid).ReadHexValue(true).Substring(24, 16);
                return CoyoteConverter.GetHexFromCoyoteHex(lastFittedId);
            }
            catch
            {
                DisconnectAndRaiseConnectionLostEvent();
            }
            return string.Empty;
        }

        /// <summary>
        /// Connect and reconnect pass true; notifications pass false so the notified value is read
        /// without forcing.
        /// </summary>
        private static int GetBatteryLevelFromCharacteristic(ICharacteristic batteryLevelCharacteristic, bool forceRead)
        {
            return batteryLevelCharacteristic.ReadIntValue(forceRead);
        }

        /// <summary>
        /// Characteristics with any other UUID are ignored.
        /// </summary>
        private void FireCharacteristicValueChangedEvent(ICharacteristic characteristic)
        {
            switch (characteristic.UUID)
            {
                // The event is raised on every battery notification, even when the level band
                // stays the same.
                case CharacteristicConstants.BatteryLevelCharacteristicUuid:
                    this.lastReceivedBatteryLevel = this.GetBatteryLevelFromValue(GetBatteryLevelFromCharacteristic(characteristic, false));
                    this.RaiseBatteryLevelChangedEvent();
                    break;
                // The cache is updated before the suppression check, so a level written by the app
                // still reaches the cache.
                case CharacteristicConstants.MicBaseLevelCharacteristicUuid:
                    this.lastKnownVolumeLevel = characteristic.ReadIntValue(false);
                    // Exactly one notification is suppressed per write; the flag is then cleared.
                    if (microphoneVolumeChangeEventIgnore)
                    {
                        microphoneVolumeChangeEventIgnore = false;
                        return;
                    }
                    this.RaiseMicrophoneVolumeLevelChangedEvent();
                    this.RaiseMuteStateChangedEvent();
                    break;
                // The stream level is re-read with a forced read, or fixed during live listen,
                // rather than taken from the notification.
                case CharacteristicConstants.StreamLevelCharacteristicUuid:
                    this.ReadAndRefreshStreamingLevelCharacteristic();
                    this.RaiseStreamVolumeLevelChangedEvent();
                    this.RaiseMuteStateChangedEvent();
                    break;
                // Handled on a pool thread because the live listen setter and the in-app delay can
                // each sleep one second.
                case CharacteristicConstants.DataCommandCharacteristicUuid:
                    Task.Run(() =>
                    {
                        int previousActiveSlotNumber = this.lastKnownActiveSlotNumber;
                        this.lastKnownActiveSlotNumber = characteristic.ReadIntValue(false);
                        this.SetLastKnownProgramNumber();
                        // A slot change clears any pending microphone suppression, so the next
                        // microphone notification raises its events.
                        this.microphoneVolumeChangeEventIgnore = false;
                        if (IsLiveListenOn())
                        {
                            if (!IsInLiveListenMode)
                            {
                                HandleLiveListenModeStarted();
                                return;
                            }
                            // Moving directly between the live listen slot and the phone clip slot
                            // ends and restarts live listen, so the streaming program is replaced
                            // with one for the new slot; staying on the same streaming slot raises
                            // nothing.
                            if ((previousActiveSlotNumber == ISoundProcessors.Constants.LIVE_LISTEN_SLOT_NUMBER && lastKnownActiveSlotNumber == ISoundProcessors.Constants.PHONE_CLIP_SLOT_NUMBER) || (previousActiveSlotNumber == ISoundProcessors.Constants.PHONE_CLIP_SLOT_NUMBER && lastKnownActiveSlotNumber == ISoundProcessors.Constants.LIVE_LISTEN_SLOT_NUMBER))
                            {
                                HandleLiveListenModeEnded();
                                HandleLiveListenModeStarted();
                                return;
                            }
                        }
                        else
                        {
                            if (IsInLiveListenMode)
                            {
                                HandleLiveListenModeEnded();
                                return;
                            }
                            // After an in-app change, the event waits one second before it fires
                            // and the request flag is cleared.
                            if (this.programChangeRequestedWithinApplication)
                            {
                                ThreadingHelper.Sleep(1000);
                                this.programChangeRequestedWithinApplication = false;
                            }
                            RaiseActiveProgramChangedEvent();
                        }
                    });
                    break;
            }
        }

        /// <summary>
        /// Does nothing while the main characteristics are unknown; a failed read disconnects.
        /// </summary>
        private void ReadAndRefreshStreamingLevelCharacteristic()
        {
            if (OblalinCharacteristics != null)
            {
                try
                {
                    if (IsLiveListenOn())
                    {
                        // Live listen sets the fixed value 171 instead of reading the
                        // characteristic.
                        lastKnownStreamLevel = 171;
                    }
                    else
                    {
                        ICharacteristic characteristic = OblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.StreamLevelCharacteristicUuid);
                        lastKnownStreamLevel = characteristic.ReadIntValue(true);
                    }
                }
                catch
                {
                    DisconnectAndRaiseConnectionLostEvent();
                }
            }
        }

        /// <summary>
        /// Discovery is tried at most twice: after a first null result, retryCount goes from 0 to 1
        /// and allows one retry, then the condition fails and a second null throws.
        /// </summary>
        private void ReadOblalinPFiveCharacteristics(IService[] discoveredServices)
        {
            ManualResetEventSlim resetEvent = new ManualResetEventSlim(true);
            int retryCount = 0;
            CheckPeripheralStateAndThrowNotConnectedExceptionIfNotConnected();
            var oblalinPFiveCharacteristics =
                PeripheralService.GetDiscoveredCharacteristicsAndWaitForDiscoveredCharacteristicsEvent(
                    discoveredServices.GetOblalinPFiveSoundProcessorService(), ISoundProcessors.Constants.PERIPHERAL_EVENTS_WAITING_TIME);
            while (oblalinPFiveCharacteristics == null && retryCount++ < 1)
            {
                CheckPeripheralStateAndThrowNotConnectedExceptionIfNotConnected();
                resetEvent.Wait(100 * (retryCount + 1));
                oblalinPFiveCharacteristics = PeripheralService.GetDiscoveredCharacteristicsAndWaitForDiscoveredCharacteristicsEvent(discoveredServices.GetOblalinPFiveSoundProcessorService(), ISoundProcessors.Constants.PERIPHERAL_EVENTS_WAITING_TIME);
            }
            // The field is assigned only on success, so a failure leaves the previous value in
            // place.
            if (oblalinPFiveCharacteristics == null)
                throw new CouldNotConnectToSoundProcessorException("Could not discover palpatine 5 characteristics of oblalin sound processor service.");
            OblalinPFiveCharacteristics = oblalinPFiveCharacteristics;
            CheckPeripheralStateAndThrowNotConnectedExceptionIfNotConnected();
            // Loads the GetData record so that later reads of it, including the unforced read in
            // GetAvailableProgramsStringFromCharacteristic, have a value.
            OblalinPFiveCharacteristics.GetCharacteristicByKey(CharacteristicConstants.GetDataCharacteristicUuid).ReadData();
        }

        /// <summary>
        /// Same retry pattern as the P-five discovery: at most two attempts, and the field is
        /// assigned only on success.
        /// </summary>
        private void ReadOblalinServicesAndCharacteristics(IService[] discoveredServices)
        {
            ManualResetEventSlim resetEvent = new ManualResetEventSlim(true);
            int retryCount = 0;
            CheckPeripheralStateAndThrowNotConnectedExceptionIfNotConnected();
            var oblalinCharacteristics =
                PeripheralService.GetDiscoveredCharacteristicsAndWaitForDiscoveredCharacteristicsEvent(
                    discoveredServices.GetOblalinSoundProcessorService(), ISoundProcessors.Constants.PERIPHERAL_EVENTS_WAITING_TIME);
            while (oblalinCharacteristics == null && retryCount++ < 1)
            {
                CheckPeripheralStateAndThrowNotConnectedExceptionIfNotConnected();
                resetEvent.Wait(100 * (retryCount + 1));
                oblalinCharacteristics =
                    PeripheralService.GetDiscoveredCharacteristicsAndWaitForDiscoveredCharacteristicsEvent(discoveredServices.GetOblalinSoundProcessorService(), ISoundProcessors.Constants.PERIPHERAL_EVENTS_WAITING_TIME);
            }
            if (oblalinCharacteristics == null)
                throw new CouldNotConnectToSoundProcessorException("Could not discover characteristics of oblalin sound processor service.");
            OblalinCharacteristics = oblalinCharacteristics;
        }
        /// <summary>
        /// Rediscovers the main service even if Connect just did, so the characteristics match the
        /// current services before programs and information are rebuilt.
        /// </summary>
        private void ReadAllOblalinCharacteristicsAndCreatePrograms(IService[] discoveredServices, string availableProgramsString)
        {
            ReadOblalinServicesAndCharacteristics(discoveredServices);
            CreateAndAddAllAvailablePrograms(availableProgramsString);
            lastKnownFittingId = GetLastFittedId();
            ICharacteristic controlSyncDisabledCharacteristic = OblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.ControlSyncDisabledCharacteristicUuid);
            // A first byte of 1 means disabled; an empty value throws IndexOutOfRangeException,
            // which the callers' catch blocks handle.
            ControlSyncEnabled = !(controlSyncDisabledCharacteristic.ReadBytesValue(true)[0] == 1);
            ((SoundProcessorInformation)Information).LastFittedID = lastKnownFittingId;
            ((SoundProcessorInformation)Information).OtherNetworkAddress = OblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.WirelessDeviceOtherStringCharacteristicUuid).ReadStringValue(true);
            // The result is discarded; the call only reads the value from the device.
            OblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.DataLoggingCharacteristicUuid).ReadStringValue(true);
        }

        /// <summary>
        /// Retries once when the result is null, empty or contains a null entry, and returns the
        /// second result as is even if it is still not readable.
        /// </summary>
        private IService[] DiscoverServices()
        {
            ManualResetEventSlim resetEvent = new ManualResetEventSlim(true);
            int retryCount = 0;
            var services = PeripheralService.GetDiscoveredServicesAndWaitForDiscoveredServiceEvent(peripheral, ISoundProcessors.Constants.PERIPHERAL_EVENTS_WAITING_TIME);
            while (!AreServicesReadable(services) && retryCount++ < 1)
            {
                resetEvent.Wait(100);
                services = PeripheralService.GetDiscoveredServicesAndWaitForDiscoveredServiceEvent(peripheral, ISoundProcessors.Constants.PERIPHERAL_EVENTS_WAITING_TIME);
            }
            return services;
        }

        /// <summary>
        /// An empty array counts as unreadable, as does any null entry.
        /// </summary>
        private static bool AreServicesReadable(IService[] services)
        {
            return services != null && services.Any() && services.All(service => service != null);
        }

        /// <summary>
        /// Any old streaming programs are removed first, so at most one live listen program exists
        /// at a time.
        /// </summary>
        private void HandleLiveListenModeStarted()
        {
            RemoveAllLiveListenPrograms();
            // Numbered after the regular programs: with three programs, the live listen program
            // becomes number 4.
            var liveListenProgram = CreateProgram(programs.Count + 1, lastKnownActiveSlotNumber);
            programs.Add(liveListenProgram);
            IsInLiveListenMode = true;
        }

        /// <summary>
        /// Removes the streaming program before the setter raises LiveListenEnded and
        /// ActiveProgramChanged.
        /// </summary>
        private void HandleLiveListenModeEnded()
        {
            RemoveAllLiveListenPrograms();
            IsInLiveListenMode = false;
        }

        /// <summary>
        /// Removes every program that reports IsStreaming.
        /// </summary>
        private void RemoveAllLiveListenPrograms()
        {
            // ToList takes a snapshot first, because removing items while enumerating Where over
            // the same List would throw InvalidOperationException.
            foreach (var streamProgram in programs.Where(program => program.IsStreaming).ToList())
            {
                programs.Remove(streamProgram);
            }
        }

        /// <summary>
        /// The loop ends only when the forced read returns slotNumber or an exception occurs; an
        /// exception disconnects.
        /// </summary>
        private void ChangeProgramDataSelectorToSlotNumber(int slotNumber)
        {
            try
            {
                ICharacteristic changeProgramDataSelectorCharacteristic = OblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.DataSelCharacteristicUuid);
                changeProgramDataSelectorCharacteristic.WriteIntValue(slotNumber);
                // Each pass does a forced read and, on a mismatch, writes the value again.
                while (changeProgramDataSelectorCharacteristic.ReadIntValue(true) != slotNumber)
                {
                    changeProgramDataSelectorCharacteristic.WriteIntValue(slotNumber);
                }
            }
            catch
            {
                DisconnectAndRaiseConnectionLostEvent();
            }
        }

        /// <summary>
        /// Uses status bytes 0, 2 and 4 for slot, microphone and stream, then maps the slot against
        /// whatever program list exists at this point.
        /// </summary>
        private void RefreshCachedSoundProcessorData()
        {
            byte[] soundProcessorStatusValue = OblalinPFiveCharacteristics.GetCharacteristicByKey(CharacteristicConstants.GetDataCharacteristicUuid).ReadBytesValue(true);
            // A byte never exceeds 255, so the slot number stays in 0..255.
            lastKnownActiveSlotNumber = soundProcessorStatusValue[0];
            lastKnownVolumeLevel = soundProcessorStatusValue[2];
            lastKnownStreamLevel = soundProcessorStatusValue[4];
            SetLastKnownProgramNumber();
        }

        /// <summary>
        /// Builds the slot string from two bytes taken either from the status record or from the
        /// available-programs characteristic; any other characteristic throws ArgumentException.
        /// </summary>
        private static string GetAvailableProgramsStringFromCharacteristic(ICharacteristic characteristic)
        {
            byte[] availableProgramsData;
            if (characteristic.UUID == CharacteristicConstants.GetDataCharacteristicUuid)
            {
                var soundProcessorShortStatusValue = characteristic.ReadBytesValue(false);
                // Bytes 6 and 7 of the status record hold the same two bytes that the
                // available-programs characteristic returns directly.
                availableProgramsData = new byte[] { soundProcessorShortStatusValue[6], soundProcessorShortStatusValue[7] };
            }
            else if (characteristic.UUID == CharacteristicConstants.GetAvailableProgramsCharacteristicUuid)
            {
                availableProgramsData = characteristic.ReadBytesValue(true);
            }
            else
            {
                throw new ArgumentException("Specified characteristic does now contain available programs data!");
            }
            // BitConverter follows the machine's byte order. On little-endian, bytes {0x0B, 0x00}
            // give 11, whose binary text is "1011" without leading zeros; a zero value gives "0",
            // so no programs are created.
            char[] availableProgramsArray = Convert.ToString(BitConverter.ToInt16(availableProgramsData, 0), 2).ToCharArray();
            // Reversing puts the least significant bit at index 0, so "1011" becomes "1101" and
            // character i stands for slot i.
            Array.Reverse(availableProgramsArray);
            return new string(availableProgramsArray);
        }

        /// <summary>
        /// The last program on a matching slot wins; with no match, the cached program number is
        /// left as it was.
        /// </summary>
        private void SetLastKnownProgramNumber()
        {
            // The Cast throws InvalidCastException if any program does not derive from
            // SoundProcessorProgramBase.
            foreach (var program in programs.Cast<SoundProcessorProgramBase>().Where(program => program.SlotNumber == lastKnownActiveSlotNumber))
            {
                this.lastKnownProgramNumber = program.Number;
            }
        }

        /// <summary>
        /// Requests a full rebuild when no fitting id is known yet, when the device reports a
        /// different one, or when the program count no longer matches the bits.
        /// </summary>
        private bool ShouldReadAllCharacteristics(string availableProgramsString)
        {
            if (string.IsNullOrEmpty(lastKnownFittingId))
                return true;
            if (lastKnownFittingId != GetLastFittedId())
                return true;
            // Counts the available slots: "1101" gives 3, which matches a list of three programs.
            var numberOfAvailablePrograms = availableProgramsString.ToCharArray().Count(c => c == '1');
            return programs.Count != numberOfAvailablePrograms && !IsLiveListenOn();
        }

        /// <summary>
        /// This exception type passes unwrapped through Connect's general catch, so callers can
        /// tell a dropped link apart from a read failure.
        /// </summary>
        private void CheckPeripheralStateAndThrowNotConnectedExceptionIfNotConnected()
        {
            if (peripheral.State != PeripheralState.Connected)
            {
                throw new SoundProcessorNotConnectedToBluetoothException("Peripheral not connected.");
            }
        }
    }
}
