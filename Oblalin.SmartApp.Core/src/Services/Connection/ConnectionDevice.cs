using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using AlveTro.ISoundProcessors;
using Oblalin.SmartApp.Core.Services.Programs;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using Audiology.General;
using AlveTro.SoundProcessors;
using Oblalin.SmartApp.Core.Services.VisualIndications;
using Oblalin.SmartApp.Core.Services.Settings;

namespace Oblalin.SmartApp.Core.Services.Connection
{
    /// <summary>
    /// Answers events about state changes.
    /// </summary>
    public class ConnectionDevice : IConnectionDevice
    {
        /// <summary>
        /// These locks are static, so they are shared by every ConnectionDevice instance. Work on
        /// the left and right processors is therefore serialized against each other, not only
        /// within one device.
        /// </summary>
        private static readonly object changeProgramLock = new object();
        private static readonly object programChangedLock = new object();
        private static readonly object volumeLevelSetLock = new object();
        /// <summary>
        /// The volume lock also guards VolumeMute, and the streaming lock also guards
        /// StreamingMute. A level write and a mute write on the same channel never overlap.
        /// </summary>
        private static readonly object streamingLevelSetLock = new object();

        private readonly IMvxMessenger messenger;
        private string programId;
        private int volumeLevel;
        private bool volumeMute;
        private int streamingLevel;
        private bool streamingMute;
        private string deviceHardwareName;

        /// <summary>
        /// Gets or sets the sound processor interface.
        /// </summary>
        /// <value>The sound processor.</value>
        private ISoundProcessor SoundProcessor { get; set; }

        /// <summary>
        /// Raised with this instance as sender, whatever the processor sends.
        /// </summary>
        public event EventHandler Connecting;

        /// <summary>
        /// Forwards the processor's own sender, not this instance, with the reason mapped onto this
        /// namespace's enum.
        /// </summary>
        public event EventHandler<ConnectionChangedEventArgs> ConnectionChanged;

        /// <summary>
        /// Event catching the event that live listen has just been Started
        /// </summary>
        public event EventHandler<EventArgs> LiveListenModeStarted;

        /// <summary>
        /// Event catching the event that live listen has just been Ended
        /// </summary>
        public event EventHandler<EventArgs> LiveListenModeEnded;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionDevice"/> class.
        /// </summary>
        public ConnectionDevice(string deviceHardwareName = "")
        {
            // Resolved once here, so an IMvxMessenger must be registered before any
            // ConnectionDevice is created.
            messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            // Passed to the processor when it looks up the live listen program. An empty name is
            // allowed.
            this.deviceHardwareName = deviceHardwareName;
        }

        /// <summary>
        /// Gets the side.
        /// </summary>
        public Audiology.General.Side Side => SoundProcessor?.Side ?? Audiology.General.Side.Right;

        /// <summary>
        /// Gets a value indicating whether sound processor is available, that is connected.
        /// </summary>
        /// <value><c>true</c> if available; otherwise, <c>false</c>.</value>
        public bool Available => SoundProcessor != null && SoundProcessor.State == AlveTro.ISoundProcessors.State.Connected;

        /// <summary>
        /// Gets or sets a value indicating whether volume is muted.
        /// </summary>
        /// <value><c>true</c> if volume mute; otherwise, <c>false</c>.</value>
        public bool VolumeMute
        {
            get
            {
                // The cached field is refreshed only while connected. When offline, the last known
                // value, or the last value written, is returned.
                if (Available)
                {
                    // Setting SoundProcessor.MicrophoneMuted will decrease speed. So we access the property directly.
                    // It is also not possible to keep track of the current value with an event e.g. MicrophoneMuted.
                    try
                    {
                        volumeMute = SoundProcessor.MicrophoneMuted;
                    }
                    catch (Exception)
                    {
                        // A failed read is treated as a lost link. The processor is disconnected
                        // and dropped, and the cached value is returned.
                        this.Disconnect(false);
                        // nothing to do
                    }
                }

                return volumeMute;
            }

            set
            {
           

                // Unlike the level setters, the cached mute flag is left untouched when the device
                // is unavailable, so an offline write is ignored.
                if (Available)
                {
                    // Shares the volume lock so a mute cannot interleave with a volume level
                    // write.
                    lock (volumeLevelSetLock)
                    {
                        volumeMute = value;

                        if (value == true)
                        {
                            SoundProcessor.MuteMicrophone();
                        }
                        else
                        {
                            SoundProcessor.UnmuteMicrophone();
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Gets a value indicating the battery level.
        /// </summary>
        /// <value>The level of the battery.</value>
        public BatteryLevel BatteryLevel
        {
            get
            {
                if (Available)
                {
                    try
                    {
                        // Any exception from the device disconnects it and falls through to the
                        // Low fallback.
                        return SoundProcessor.BatteryLevel;
                    }
                    catch (Exception)
                    {
                        this.Disconnect(false);
                        // nothing to do
                    }
                }

                return BatteryLevel.Low;
            }
        }

        /// <summary>
        /// Gets a value representing the serial number.
        /// </summary>
        /// <value>The serial number.</value>
        public string SerialNumber
        {
            get
            {
                if (Available)
                {
                    try
                    {
                        // Model returns "Demo" both for demo devices and when the read fails, and
                        // the prefix is skipped in that case.
                        bool isDemo = string.Equals(Model, "Demo");
                        string serialNumber = SoundProcessor.Information.SerialNumber;
                        // Real devices get the fixed "301" prefix. For example, a device serial of
                        // "12345" is reported as "30112345".
                        return isDemo ? serialNumber : string.Format("301{0}", serialNumber);
                    }
                    catch (Exception)
                    {
                        this.Disconnect(false);
                        // nothing to do
                    }
                }

                // An empty string means no serial is known, either because the device is
                // unavailable or because a read failed and caused a disconnect.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the serial number of the last fitted sound processor
        /// </summary>
        /// <value>The last fitted ID</value>
        public string LastFittedID
        {
            get
            {
                if (Available)
                {
                    try
                    {
                        return SoundProcessor.Information.LastFittedID;
                    }
                    catch (Exception)
                    {
                        this.Disconnect(false);
                        // nothing to do
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether logging data can be retrieved from device.
        /// </summary>
        /// <value><c>true</c> if this logging data is available; otherwise, <c>false</c>.</value>
        public bool IsLoggDataAvailable
        {
            get
            {
                // Short-circuits, so DataLogging is only touched when a processor is connected.
                return Available && SoundProcessor.DataLogging.IsAvailable;
            }
        }

        /// <summary>
        /// Gets the total usgae in hours
        /// </summary>
        /// <value>The total up time.</value>
        public float TotalUpTime
        {
            get
            {
                if (!Available)
                {
                    // Zero hours is reported when disconnected. It cannot be told apart from a
                    // device that has logged no usage.
                    return 0;
                }

                return SoundProcessor.DataLogging.LoggedTotalUsageInHours;
            }
        }

        /// <summary>
        /// Gets the Readonly dictionary with usage for each program   
        /// </summary>
        /// <value>The up time per program.</value>
        public IReadOnlyDictionary<int, float> UpTimePerProgram
        {
            get
            {
                if (!Available)
                {
                    // Callers always get a non-null, empty, read-only map when disconnected. Keys
                    // are program numbers and values are hours.
                    return new ReadOnlyDictionary<int, float>(new Dictionary<int, float>());
                }

                return SoundProcessor.DataLogging.LoggedUsagePerProgramInHours;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this sound processor has a linked/network sound processor.
        /// </summary>
        /// <value><c>true</c> if this instance has bimodal pair; otherwise, <c>false</c>.</value>
        public bool HasBimodalPair
        {
            get
            {
                // Does not check Available. It reads the cached information of a set processor
                // even when that processor is not connected.
                return !string.IsNullOrEmpty(SoundProcessor?.Information.OtherNetworkAddress);
            }
        }

        /// <summary>
        /// Gets a value for the model of the sound processor.
        /// </summary>
        /// <value>The model.</value>
        public string Model
        {
            get
            {
                if (Available)
                {
                    try
                    {
                        return SoundProcessor.Information.Model;
                    }
                    catch (Exception)
                    {
                        this.Disconnect(false);
                        // nothing to do
                    }
                }

                // "Demo" doubles as the offline model value, and SerialNumber relies on that
                // string.
                return "Demo";
            }
        }

        /// <summary>
        /// Gets a value representing the manufacturer of the sound processor.
        /// </summary>
        /// <value>The manufacturer.</value>
        public string Manufacturer
        {
            get
            {
                if (Available)
                {
                    try
                    {
                        return SoundProcessor.Information.Manufacturer;
                    }
                    catch (Exception)
                    {
                        this.Disconnect(false);
                        // nothing to do
                    }
                }

                return "Contoso";
            }
        }

        /// <summary>
        /// Gets a number indicating the active program.
        /// </summary>
        /// <value>The active program number.</value>
        public int ActiveProgramNumber
        {
            get
            {
                if (Available)
                {
                    try
                    {
                        return SoundProcessor.ActiveProgram.Number;
                    }
                    catch (Exception)
                    {
                        this.Disconnect(false);
                        // nothing to do
                    }
                }

                // -1 is the "no active program" sentinel. Real program numbers start at 1.
                return -1;
            }
        }

        /// <summary>
        /// Gets a value indicating the radio signal quality. Range is from -100 to 50.
        /// Bad quality indicating connection problems are 50 till -50. Sound processor are not usable below some number.
        /// </summary>
        /// <value>The RSSI level indicating radio signal quality.</value>
        public int Rssi
        {
            get
            {
                if (Available)
                {
                    try
                    {
                        return SoundProcessor.RssiLevel;
                    }
                    catch (Exception)
                    {
                        this.Disconnect(false);
                        // nothing to do
                    }
                }

                // -100 is the bottom of the documented range, so an offline device reads as the
                // weakest possible signal.
                return -100;
            }
        }

        public bool IsInLiveListenMode
        {
            get
            {
                if (Available)
                {
                    try
                    {
                        return SoundProcessor.IsInLiveListenMode;
                    }
                    catch (Exception)
                    {
                        this.Disconnect(false);
                        // nothing to do
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets or sets the program id currently selected on the sound processor.
        /// </summary>
        public string ProgramId
        {
            get
            {
                return this.programId;
            }

            set
            {
                // Null is ignored, so the last selected id is kept. The id can be changed but
                // never cleared.
                if (value == null)
                {
                    return;
                }

                this.programId = value;
            }
        }

        /// <summary>
        /// Gets or sets the bass level of active program.
        /// </summary>
        /// <value>The bass level.</value>
        public int BassLevel
        {
            get
            {
                if (Available)
                {
                    try
                    {
                        return SoundProcessor.ActiveProgram.BassLevel;
                    }
                    catch (Exception)
                    {
                        this.Disconnect(false);
                        // nothing to do
                    }
                }

                // Zero is returned as the neutral level when disconnected or when a read fails.
                return 0;
            }

            set
            {
                if (Available)
                {
                    // Not wrapped in try/catch, so device errors propagate to the caller instead
                    // of triggering a disconnect.
                    SoundProcessor.ActiveProgram.BassLevel = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the treble level of active program.
        /// </summary>
        /// <value>The treble level.</value>
        public int TrebleLevel
        {
            get
            {
                if (Available)
                {
                    try
                    {
                        return SoundProcessor.ActiveProgram.TrebleLevel;
                    }
                    catch (Exception)
                    {
                        this.Disconnect(false);
                        // nothing to do
                    }
                }

                return 0;
            }

            set
            {
                if (Available)
                {
                    SoundProcessor.ActiveProgram.TrebleLevel = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the volume level.
        /// </summary>
        /// <value>The volume level.</value>
        public int VolumeLevel
        {
            get
            {
                if (Available)
                {
                    try
                    {
                        // The device level is scaled down to the 0 to 13 app range and cached, so
                        // the last value survives a disconnect.
                        volumeLevel = TranslateFromSoundProcessorLevel(SoundProcessor.MicrophoneVolumeLevel);
                    }
                    catch (Exception)
                    {
                        this.Disconnect(false);
                        // nothing to do
                    }
                }

                return volumeLevel;
            }

            set
            {
                lock (volumeLevelSetLock)
                {
                    int previousLevel = volumeLevel;
                    // The value is clamped to 0 to 13. For example, 20 is stored as 13 and -3 as
                    // 0. The cache is updated even when the device is unavailable.
                    volumeLevel = value < 0 ? 0 : value > 13 ? 13 : value;

                    // The device is written only when the clamped level differs from the cached
                    // one. Re-setting the same value sends nothing.
                    if (previousLevel != volumeLevel)
                    {
                        if (Available)
                        {
                            // The app level is scaled up for the device. For example, 7 becomes
                            // 133 and 13 becomes 247.
                            SoundProcessor.MicrophoneVolumeLevel = TranslateToSoundProcessorLevel(volumeLevel);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the bluetooth streaming level.
        /// </summary>
        /// <value>The streaming level.</value>
        public int StreamingLevel
        {
            get
            {
                if (Available)
                {
                    try
                    {
                        streamingLevel = TranslateFromSoundProcessorLevel(SoundProcessor.StreamVolumeLevel);
                    }
                    catch (Exception)
                    {
                        this.Disconnect(false);
                        // nothing to do
                    }
                }

                return streamingLevel;
            }

            set
            {
                lock (streamingLevelSetLock)
                {
                    int previousLevel = streamingLevel;
                    // Same 0 to 13 clamp as the microphone volume. For example, 14 is stored as
                    // 13.
                    streamingLevel = value < 0 ? 0 : value > 13 ? 13 : value;

                    if (previousLevel != streamingLevel)
                    {
                        if (Available)
                        {
                            // For example, streaming level 5 is sent as 95.
                            SoundProcessor.StreamVolumeLevel = TranslateToSoundProcessorLevel(streamingLevel);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether bluetooth streaming is muted.
        /// </summary>
        /// <value><c>true</c> if streaming mute; otherwise, <c>false</c>.</value>
        public bool StreamingMute
        {
            get
            {
                if (Available)
                {
                    try
                    {
                        // Setting SoundProcessor.StreamMuted will decrease speed. So we access the property directly.
                        // It is also not possible to keep track of the current value with an event e.g. StreamMuted.
                        streamingMute = SoundProcessor.StreamMuted;
                    }
                    catch (Exception)
                    {
                        this.Disconnect(false);
                        // nothing to do
                    }
                }

                return streamingMute;
            }

            set
            {
                lock (streamingLevelSetLock)
                {
                    // The cached flag is updated before the availability check, so an offline
                    // write is remembered and returned by the getter.
                    streamingMute = value;

                    if (Available)
                    {
                        if (streamingMute == true)
                        {
                            SoundProcessor.MuteStream();
                        }
                        else
                        {
                            SoundProcessor.UnmuteStream();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets a value inidcating the hardware revision
        /// </summary>
        /// <value>The hardware revision.</value>
        public string HardwareRevision
        {
            get
            {
                if (this.Available)
                {
                    // Not guarded by try/catch, so a read failure propagates instead of
                    // disconnecting.
                    return SoundProcessor.Information.HardwareRevision;
                }

                return "";
            }
        }

        /// <summary>
        /// Gets a value inidcating the firmware revision
        /// </summary>
        /// <value>The firmware revision.</value>
        public string FirmwareRevision
        {
            get
            {
                if (this.Available)
                {
                    return SoundProcessor.Information.FirmwareRevision;
                }

                return "";
            }
        }

        /// <summary>
        /// Gets a value inidcating the identifier
        /// </summary>
        /// <value>The identifier.</value>
        public string Identifier
        {
            get
            {
                if (!this.Available)
                {
                    return string.Empty;
                }

                return SoundProcessor.Information.Identifier;
            }
        }

        /// <summary>
        /// Gets a value indicating the connection state between application and sound processor.
        /// </summary>
        /// <value>The state.</value>
        public SoundProcessorState State
        {
            get
            {
                // Any processor state other than Connecting or Connected, including unknown future
                // states, is reported as Disconnected.
                if (this.SoundProcessor == null)
                {
                    return SoundProcessorState.Disconnected;
                }

                switch (this.SoundProcessor.State)
                {
                    case AlveTro.ISoundProcessors.State.Connecting:
                        return SoundProcessorState.Connecting;
                    case AlveTro.ISoundProcessors.State.Connected:
                        return SoundProcessorState.Connected;
                    default:
                        return SoundProcessorState.Disconnected;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether set level command will change the active program on sound processor.
        /// </summary>
        /// <value><c>true</c> if control sync enabled; otherwise, <c>false</c>.</value>
        public bool ControlSyncEnabled => SoundProcessor != null && SoundProcessor.ControlSyncEnabled;

        /// <summary>
        /// Changes the program. Used both when LCV controls are activated and when a new program is selected in list.
        /// </summary>
        /// <param name="program">Selected program.</param>
        /// <param name="applyToSoundprocessor">If set to <c>true</c> apply program selection the the sound processor.</param>
        public void ChangeProgram(Programs.Program program, bool applyToSoundprocessor)
        {
            // Nothing happens while disconnected, and ProgramId is left unchanged.
            if (!Available)
            {
                return;
            }

            lock (changeProgramLock)
            {
                // The outside-change handler is detached for the whole switch. Events caused by
                // the app's own program change must not be treated as a user changing the program
                // on the device. The handler is reattached on both exit paths.
                SoundProcessor.ActiveProgramChanged -= HandleActiveProgramChangedOutsideApplication;

                try
                {
                    IProgramRepository programRepository = Mvx.IoCProvider.Resolve<IProgramRepository>();
                    // The current program is found by stored id first. Failing that, it is the
                    // original, streaming or live listen program on the same side as the target
                    // that matches the device's active number.
                    Programs.Program currentProgram = programRepository.GetById(ProgramId)
                        ?? programRepository.Programs.FirstOrDefault(x => x.ProgramNumber == ActiveProgramNumber && x.Side == program.Side &&
                            (x.ProgramType == ProgramType.Original || x.ProgramType == ProgramType.Streaming || x.ProgramType == ProgramType.LiveListen));
                    // The new id is stored before the device is told, so the within-application
                    // handler can find it via ProgramId.
                    this.ProgramId = program.Id;

                    // Let sound processor know selected program if not already there.
                    if (applyToSoundprocessor)
                    {
                        // Observers are warned before the device switches. The matching
                        // ProgramDidChange comes from SetTrebleAndBaseAndNotifyProgramChange or
                        // from the error path.
                        this.messenger.Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.ProgramWillChange, Side = this.Side });

                        // If newly selected program is linked to current program just set levels, don't need to notify that sound processor is in use.
                        if (currentProgram != null && ((!string.IsNullOrEmpty(currentProgram.ParentId) && currentProgram.ParentId == program.Id) ||
                            (!string.IsNullOrEmpty(program.ParentId) && program.ParentId == currentProgram.Id) ||
                            (!string.IsNullOrEmpty(currentProgram.ParentId) && !string.IsNullOrEmpty(program.ParentId) && currentProgram.ParentId == program.ParentId)))
                        {
                            // Because no device switch happens, the beep and light pattern are
                            // triggered here by the app itself.
                            this.SetTrebleAndBaseAndNotifyProgramChange(program);
                            PlayMelodyWhenProgramSelected(program);
                            IndicateVisualPatternWhenProgramSelected(program);
                        }
                        else
                        {
                            // Removing before adding keeps exactly one subscription. The handler
                            // removes itself after its first call.
                            this.SoundProcessor.ActiveProgramChanged -= this.HandleActiveProgramChangedWithinApplication;
                            this.SoundProcessor.ActiveProgramChanged += this.HandleActiveProgramChangedWithinApplication;
                            // The device confirms through ActiveProgramChanged, and then
                            // HandleActiveProgramChangedWithinApplication applies the levels.
                            this.SoundProcessor.ChangeActiveProgram(program.ProgramNumber);
                        }
                    }
                    else
                    {
                        // If newly selected program is linked to current program just set levels, don't need to notify that sound processor is in use.
                        if (currentProgram != null && ((!string.IsNullOrEmpty(currentProgram.ParentId) && currentProgram.ParentId == program.Id) ||
                            (!string.IsNullOrEmpty(program.ParentId) && program.ParentId == currentProgram.Id) ||
                            (!string.IsNullOrEmpty(currentProgram.ParentId) && !string.IsNullOrEmpty(program.ParentId) && currentProgram.ParentId == program.ParentId)))
                        {
                            // Same linked-program rule as above, but the device was not asked to
                            // switch, so the levels and indications are still applied locally.
                            this.SetTrebleAndBaseAndNotifyProgramChange(program);
                            PlayMelodyWhenProgramSelected(program);
                            IndicateVisualPatternWhenProgramSelected(program);
                        }
                        else
                        {
                            // This will happen when app are in foreground and program is changed on soundprocessors.
                            // Remove and add event handler to make sure it is not added twice if it already exists
                            this.SoundProcessor.ActiveProgramChanged -= this.HandleActiveProgramChangedWithinApplication;
                            // Here the app does not switch the device. It only arms the one-shot
                            // handler so the next device-side change applies this program's
                            // levels.
                            this.SoundProcessor.ActiveProgramChanged += this.HandleActiveProgramChangedWithinApplication;
                        }
                    }
                }
                catch
                {
                    // The processor may already be null if a getter above disconnected it during
                    // the switch.
                    if (this.SoundProcessor != null)
                    {
                        this.SoundProcessor.ActiveProgramChanged -= this.HandleActiveProgramChangedOutsideApplication;
                        this.SoundProcessor.ActiveProgramChanged += this.HandleActiveProgramChangedOutsideApplication;
                    }

                    // Disconnect removes all handlers and drops the processor, so the
                    // resubscription just above does not outlive it. The ProgramDidChange publish
                    // still releases anyone waiting after ProgramWillChange.
                    Disconnect(false);
                    this.messenger.Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.ProgramDidChange, Side = this.Side });
                    return;
                }

                // Normal exit: the outside-change handler is reattached exactly once.
                SoundProcessor.ActiveProgramChanged -= this.HandleActiveProgramChangedOutsideApplication;
                SoundProcessor.ActiveProgramChanged += this.HandleActiveProgramChangedOutsideApplication;
            }
        }

        /// <summary>
        /// Set sound processor interface.
        /// </summary>
        public void SetSoundprocessor(ISoundProcessor soundprocessor)
        {
            // Any previous processor's subscriptions are not removed here. Only the new processor
            // is subscribed.
            this.SoundProcessor = soundprocessor;

            // Remove and add event handler to make sure it is not added twice if it already exists
            this.SoundProcessor.Connecting -= this.HandleSoundProcessorConnecting;
            this.SoundProcessor.Connecting += this.HandleSoundProcessorConnecting;

            // Remove and add event handler to make sure it is not added twice if it already exists.
            this.SoundProcessor.ConnectedChanged -= this.RaiseConnectedChangedEvent;
            // ConnectedChanged feeds two handlers. One forwards the reason to ConnectionChanged,
            // and the other rewires events once the device is connected.
            this.SoundProcessor.ConnectedChanged += this.RaiseConnectedChangedEvent;

            // Remove and add event handler to make sure it is not added twice if it already exists.
            this.SoundProcessor.ConnectedChanged -= this.HandleConnectedChanged;
            // The full event set is only attached in HandleConnectedChanged when the state reaches
            // Connected.
            this.SoundProcessor.ConnectedChanged += this.HandleConnectedChanged;
        }

        /// <summary>
        /// Gets the sound processor interface.
        /// </summary>
        public ISoundProcessor GetSoundprocessor()
        {
            return this.SoundProcessor;
        }

        /// <summary>
        /// Disconnects from this device, afterwards no event handling should be registred.
        /// </summary>
        public void Disconnect(bool force)
        {
            // Calling this again after a disconnect does nothing, because the processor reference
            // is cleared below.
            if (this.SoundProcessor != null)
            {
                // With force, handlers are removed before the device disconnects, so no disconnect
                // events reach this instance. Without force, the device disconnects first, so its
                // ConnectedChanged still reaches listeners before the handlers are removed.
                if (force)
                {
                    RemoveEventHandlers();
                    SoundProcessor.Disconnect();
                }
                else
                {
                    SoundProcessor.Disconnect();
                    RemoveEventHandlers();
                }

                // Once cleared, Available is false and every member returns its fallback until
                // SetSoundprocessor is called again.
                this.SoundProcessor = null;
            }
        }

        /// <summary>
        /// Extracts the programs from device and converts them into program array so applications programs can be updated.
        /// </summary>
        /// <returns>The programs.</returns>
        /// <param name="side">The side, left, right or both sides.</param>
        public List<Programs.Program> ExtractPrograms(ProgramSide side)
        {
            List<Programs.Program> programs = new List<Programs.Program>();

            // An empty list, never null, is returned when disconnected.
            if (!this.Available)
            {
                return programs;
            }

            // Change to first program before extracting information.
            this.SoundProcessor.ChangeActiveProgram(1);

            foreach (var soundprocessorProgram in this.SoundProcessor.Programs)
            {
                int icon = 1;
                string name = "";
                int number = 1;
                bool isWireless = false;
                ProgramType programType = ProgramType.Original;

                try
                {
                    name = soundprocessorProgram.Name;
                    number = soundprocessorProgram.Number;
                    isWireless = soundprocessorProgram.IsWireless;
                }
                catch (Exception)
                {
                    // A read failure disconnects the device and discards programs already
                    // collected, so callers get all programs or none.
                    Disconnect(false);
                    return new List<Programs.Program>();
                }

                // A wireless flag overrides the name-based icon with 5 and marks the program as
                // Streaming.
                icon = Constants.GetIconIndexForProgramName(name);
                if (isWireless)
                {
                    icon = 5;
                    programType = ProgramType.Streaming;
                }

                // Enumeration stops at the first streaming program, or at the first program at all
                // if the device is in live listen mode. That program and all later ones are left
                // out of the list.
                if (this.SoundProcessor.IsInLiveListenMode || soundprocessorProgram.IsStreaming)
                {
                    icon = 6;
                    programType = ProgramType.LiveListen;
                    break;
                }

                // The new program has an empty id, zero treble and bass, and no parent.
                programs.Add(new Programs.Program(name, string.Empty, side, number, icon, 0, 0, null, soundprocessorProgram.IsDemo, programType));
            }

            return programs;
        }

        /// <summary>
        /// Plays the melody.
        /// </summary>
        /// <param name="melody">The melody to play.</param>
        public void PlayMelody(Melody melody)
        {
            if (this.Available)
            {
                this.SoundProcessor.PlayMelody(melody);
            }
        }

        /// <summary>
        /// Gets the visual indicator for indications to be shown.
        /// </summary>
        /// <value>The visual indicator.</value>
        public IVisualIndicator VisualIndicator
        {
            get
            {
                // A new wrapper is created on every read. Null means the processor does not
                // support visual indications or none is set.
                ISupportsVisualIndications supportsVisualIndications = this.SoundProcessor as ISupportsVisualIndications;

                if (supportsVisualIndications != null)
                {
                    return new VisualIndicator(supportsVisualIndications);
                }

                return null;
            }
        }

        /// <summary>
        /// Start asynchronously reading the rssi level.
        /// </summary>
        public void StartReadingRssiLevel()
        {
            if (!this.Available)
            {
                return;
            }

            this.SoundProcessor.StartReadingRssiLevelAsync();
        }

        /// <summary>
        /// Stop asynchronously reading the rssi level.
        /// </summary>
        public void StopReadingRssiLevel()
        {
            if (!this.Available)
            {
                return;
            }

            this.SoundProcessor.StopReadingRssiLevel();
        }

        /// <summary>
        /// Sets the Program Treble and Bass Level.
        /// </summary>
        /// <param name="trebleLevel">Treble level.</param>
        /// <param name="bassLevel">Bass level.</param>
        /// <param name="silent">Should sound processor play melody</param>
        public void SetProgramTrebleAndBassLevel(int trebleLevel, int bassLevel, bool silent)
        {
            if (!this.Available)
            {
                return;
            }

            // No try/catch, so device errors reach the caller.
            this.SoundProcessor.ActiveProgram.SetTrebleAndBassLevel(trebleLevel, bassLevel, silent);
        }

        /// <summary>
        /// Gets the number of programs on the sound processor.
        /// </summary>
        /// <returns>The number of programs.</returns>
        public int GetNumberOfPrograms()
        {
            // Returns zero when no processor is set. Connection state is not checked.
            return this.SoundProcessor?.Programs.Count ?? 0;
        }

        /// <summary>
        /// Gets the program types.
        /// </summary>
        /// <returns>The program types ordered by program number.</returns>
        public IList<string> GetProgramTypesOrderByProgramNumber()
        {
            var programTypes = new List<string>();

            if (SoundProcessor != null)
            {
                // Device program numbers are 1-based, hence i + 1. The list index 0 holds program
                // 1's name.
                for (int i = 0; i < this.SoundProcessor.Programs.Count; i++)
                {
                    programTypes.Add(SoundProcessor.GetProgram(i + 1).Name);
                }

                return programTypes;
            }

            return programTypes;
        }

        /// <summary>
        /// Gets the live listen program.
        /// </summary>
        /// <returns>The live listen program.</returns>
        /// <param name="side">Sound processor's side, either left or right.</param>
        public Programs.Program GetLiveListenProgram(ProgramSide side)
        {
            if (this.Available)
            {
                // Null from the device means no live listen program for this hardware name, and
                // null is passed on.
                ISoundProcessorProgram program = SoundProcessor.GetLiveListenProgram(this.deviceHardwareName);

                if (program == null)
                {
                    return null;
                }

                // The live listen program is numbered after all repository programs for this side.
                // For example, with 4 programs on the left, it becomes number 5.
                int programNumber = Mvx.IoCProvider.Resolve<IProgramRepository>().Programs.Count(x => x.Side == side) + 1;
                int icon = 6;
                return new Programs.Program(program.Name, string.Empty, side, programNumber, icon, 0, 0, null, isDemo: program.IsDemo, programType: ProgramType.LiveListen);
            }

            return null;
        }

        /// <summary>
        /// Sets the levels on sound processor's program and notifies of program change.
        /// </summary>
        /// <param name="program">Program.</param>
        private void SetTrebleAndBaseAndNotifyProgramChange(Programs.Program program)
        {
            // Original, streaming and live listen programs are reset to 0 treble and bass. Only
            // app-defined variants carry their own stored levels. The change is always silent, so
            // the device plays no melody here.
            if (program.ProgramType != ProgramType.Original && program.ProgramType != ProgramType.Streaming && program.ProgramType != ProgramType.LiveListen)
            {
                this.SetProgramTrebleAndBassLevel(program.TrebleLevel, program.BassLevel, true);
            }
            else
            {
                SetProgramTrebleAndBassLevel(0, 0, true);
            }

            // DidChange is published before ActiveProgramChanged, and subscribers may rely on that
            // order.
            this.messenger.Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.ProgramDidChange, Side = this.Side });
            this.messenger.Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.ActiveProgramChanged, Side = this.Side });
        }

        /// <summary>
        /// Event handling when program changed are not done by application.
        /// </summary>
        private void HandleActiveProgramChangedOutsideApplication(object sender, EventArgs e)
        {
            // Triggered by device events such as a button press. While ChangeProgram runs, this
            // handler is detached.
            if (!this.Available)
            {
                return;
            }

            lock (programChangedLock)
            {
                int currentProgramNumber = SoundProcessor.ActiveProgram.Number;
                IProgramRepository programRepository = Mvx.IoCProvider.Resolve<IProgramRepository>();
                Programs.Program currentProgram = programRepository.GetById(ProgramId);

                // ProgramId is only remapped when the device's active number no longer matches the
                // stored program. If nothing is stored, only the notifications go out.
                if (currentProgram != null && currentProgram.ProgramNumber != currentProgramNumber)
                {
                    ProgramSide programSide = Side == Audiology.General.Side.Right ? ProgramSide.Right : ProgramSide.Left;
                    // Only original or streaming programs for this side, or for both sides, are
                    // candidates. App-defined variants are never picked from a device-side change.
                    Programs.Program newProgram = programRepository.Programs.FirstOrDefault(x => (x.ProgramType == ProgramType.Original ||
                                                  x.ProgramType == ProgramType.Streaming) && (x.Side == programSide || x.Side == ProgramSide.Both) && x.ProgramNumber == currentProgramNumber);
                    if (newProgram != null)
                    {
                        this.ProgramId = newProgram.Id;
                        // Streaming programs keep their device levels, and no notification is sent
                        // from SetTrebleAndBaseAndNotifyProgramChange. The publishes below still
                        // follow.
                        if (newProgram.ProgramType != ProgramType.Streaming) { 
                            this.SetTrebleAndBaseAndNotifyProgramChange(newProgram);
                        }
                    }
                }

                // Published on every call, even when no remap happened. After a remap, subscribers
                // receive each message twice.
                this.messenger.Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.ProgramDidChange, Side = this.Side });
                this.messenger.Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.ActiveProgramChanged, Side = this.Side });
            }
        }

        /// <summary>
        /// Event handling when program changed are done by application.
        /// </summary>
        private void HandleActiveProgramChangedWithinApplication(object sender, EventArgs e)
        {
            // One-shot: it detaches itself first so that later device-side changes go only to the
            // outside-change handler.
            SoundProcessor.ActiveProgramChanged -= this.HandleActiveProgramChangedWithinApplication;

            if (!this.Available)
            {
                return;
            }

            // Relies on ChangeProgram having stored the target id before the device switched.
            Programs.Program program = Mvx.IoCProvider.Resolve<IProgramRepository>().GetById(ProgramId);
            this.SetTrebleAndBaseAndNotifyProgramChange(program);
        }

        /// <summary>
        /// Plays the melody when program has been selected and said so in the settings.
        /// </summary>
        /// <param name="program">Program.</param>
        private void PlayMelodyWhenProgramSelected(Programs.Program program)
        {
            // Streaming variants use the streaming melody whatever their number.
            if (program.ProgramType == ProgramType.PlusStreaming || program.ProgramType == ProgramType.Streaming)
            {
                this.PlayMelody(Melody.StreamingEnabled);
                return;
            }

            // Only programs 1 to 4 have a melody. Other numbers play nothing.
            switch (program.ProgramNumber)
            {
                case 1:
                    this.PlayMelody(Melody.Program1Selected);
                    break;
                case 2:
                    this.PlayMelody(Melody.Program2Selected);
                    break;
                case 3:
                    this.PlayMelody(Melody.Program3Selected);
                    break;
                case 4:
                    this.PlayMelody(Melody.Program4Selected);
                    break;
            }
        }

        /// <summary>
        /// Indicate the visual pattern when program has been selected and said so in the settings.
        /// </summary>
        /// <param name="program">Program.</param>
        private void IndicateVisualPatternWhenProgramSelected(Programs.Program program)
        {
            var visualIndicator = this.VisualIndicator;
            if (visualIndicator == null)
            {
                return;
            }

            if (program.ProgramType == ProgramType.PlusStreaming || program.ProgramType == ProgramType.Streaming)
            {
                visualIndicator.IndicatePattern(VisualIndication.ProgramStreamingSelected);
                return;
            }

            // Patterns exist for programs 1 to 5. Higher numbers show no pattern.
            switch (program.ProgramNumber)
            {
                case 1:
                    visualIndicator.IndicatePattern(VisualIndication.Program1Selected);
                    break;
                case 2:
                    visualIndicator.IndicatePattern(VisualIndication.Program2Selected);
                    break;
                case 3:
                    visualIndicator.IndicatePattern(VisualIndication.Program3Selected);
                    break;
                case 4:
                    visualIndicator.IndicatePattern(VisualIndication.Program4Selected);
                    break;
                case 5:
                    visualIndicator.IndicatePattern(VisualIndication.Program5Selected);
                    break;
            }
        }

        private void HandleStreamingVolumeChange(object sender, EventArgs e)
        {
            this.messenger.Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.StreamingVolumeChange, Side = this.Side });
        }

        private void HandleMicrophoneVolumeChange(object sender, EventArgs e)
        {
            this.messenger.Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.MicrophoneVolumeChange, Side = this.Side });
        }

        private void HandleMuteStateChanged(object sender, EventArgs e)
        {
            this.messenger.Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.MuteChange, Side = this.Side });
        }

        private void HandleRssiChange(object sender, EventArgs e)
        {
            this.messenger.Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.RssiChange, Side = this.Side });
        }

        private void HandleBatteryChange(object sender, EventArgs e)
        {
            this.messenger.Publish(new DeviceUpdateMessage(this) { Status = DeviceUpdateState.BatteryChange, Side = this.Side });
        }

        private void HandleLiveListenStarted(object sender, EventArgs e)
        {
            if (LiveListenModeStarted != null)
            {
                LiveListenModeStarted(this, EventArgs.Empty);
            }
        }

        private void HandleLiveListenEnded(object sender, EventArgs e)
        {
            if (LiveListenModeEnded != null)
            {
                LiveListenModeEnded(this, EventArgs.Empty);
            }
        }

        private void HandleSoundProcessorConnecting(object sender, EventArgs e)
        {
            if (this.Connecting != null)
            {
                this.Connecting(this, EventArgs.Empty);
            }
        }

        private void HandleConnectedChanged(object sender, EventArgs e)
        {
            // Only a transition to Connected rewires events. Disconnections are left to
            // Disconnect.
            if (SoundProcessor != null && SoundProcessor.State == AlveTro.ISoundProcessors.State.Connected)
            {
                // Removing before adding keeps a single subscription per event across reconnects.
                RemoveEventHandlers();
                AddEventHandlers();
                ISettingsService settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();
                // The connected device's identifier is stored per side in the settings, so the
                // same processor can be recognized later.
                settingsService.SetSoundProcessorIdentifier(Side, Identifier);
            }
        }

        private void RaiseConnectedChangedEvent(object sender, SoundProcessorConnectionChangedEventArgs e)
        {
            if (ConnectionChanged != null)
            {
                ConnectionChangeReason reason;

                switch (e.Reason)
                {
                    case AlveTro.ISoundProcessors.ConnectionChangeReason.AutoReconnected:
                        reason = ConnectionChangeReason.AutoReconnected;
                        break;
                    case AlveTro.ISoundProcessors.ConnectionChangeReason.ConnectedByUser:
                        reason = ConnectionChangeReason.ConnectedByUser;
                        break;
                    case AlveTro.ISoundProcessors.ConnectionChangeReason.ConnectionLost:
                        reason = ConnectionChangeReason.ConnectionLost;
                        break;
                    // Any reason not listed, including future ones, is reported as
                    // DisconnectedByUser.
                    default:
                        reason = ConnectionChangeReason.DisconnectedByUser;
                        break;
                }

                this.ConnectionChanged(sender, new ConnectionChangedEventArgs(reason));
            }
        }

        /// <summary>
        /// Adds the event handlers.
        /// </summary>
        private void AddEventHandlers()
        {
            // This set must stay in step with RemoveEventHandlers. A handler missing from that
            // method would survive Disconnect and fire on a dropped processor.
            SoundProcessor.Connecting += HandleSoundProcessorConnecting;

            SoundProcessor.ConnectedChanged += HandleConnectedChanged;

            SoundProcessor.ActiveProgramChanged += HandleActiveProgramChangedOutsideApplication;

            SoundProcessor.BatteryLevelChanged += HandleBatteryChange;

            SoundProcessor.RssiLevelChanged += HandleRssiChange;

            SoundProcessor.MicrophoneVolumeLevelChanged += HandleMicrophoneVolumeChange;

            SoundProcessor.StreamVolumeLevelChanged += HandleStreamingVolumeChange;

            SoundProcessor.MuteStateChanged += HandleMuteStateChanged;

            SoundProcessor.LiveListenStarted += this.HandleLiveListenStarted;

            SoundProcessor.LiveListenEnded += this.HandleLiveListenEnded;
        }

        private void RemoveEventHandlers()
        {
            SoundProcessor.Connecting -= HandleSoundProcessorConnecting;

            SoundProcessor.ConnectedChanged -= HandleConnectedChanged;

            SoundProcessor.ActiveProgramChanged -= HandleActiveProgramChangedOutsideApplication;

            SoundProcessor.BatteryLevelChanged -= HandleBatteryChange;

            SoundProcessor.RssiLevelChanged -= HandleRssiChange;

            SoundProcessor.MicrophoneVolumeLevelChanged -= HandleMicrophoneVolumeChange;

            SoundProcessor.StreamVolumeLevelChanged -= HandleStreamingVolumeChange;

            SoundProcessor.MuteStateChanged -= HandleMuteStateChanged;

            SoundProcessor.LiveListenStarted -= this.HandleLiveListenStarted;

            SoundProcessor.LiveListenEnded -= this.HandleLiveListenEnded;
        }

        /// <summary>
        /// Translates from sound processor level to level used by application.
        /// </summary>
        /// <returns>The from sound processor level.</returns>
        /// <param name="level">Level read from sound processor.</param>
        private static int TranslateFromSoundProcessorLevel(int level)
        {
            // The device uses steps of 19 per app level. For example, device 140 gives 7.37, which
            // rounds to 7, and 9.5 rounds away from zero to 10.
            return (int)Math.Round((double)level / 19, 0, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Translates from level used in application to sound processor level.
        /// </summary>
        /// <returns>The to sound processor level.</returns>
        /// <param name="level">Level to set on sound processor.</param>
        private static int TranslateToSoundProcessorLevel(int level)
        {
            // Inverse of the above. For example, app level 13 gives 247. Integer input makes the
            // rounding exact.
            return (int)Math.Round((double)level * 19, 0, MidpointRounding.AwayFromZero);
        }
    }
}
