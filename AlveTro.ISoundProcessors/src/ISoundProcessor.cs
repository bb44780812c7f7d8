using System;
using System.Collections.Generic;
using Audiology.General;

namespace AlveTro.ISoundProcessors
{
    /// <summary>
    /// Provides and allows to change sound processor state and current program. Allows to subscribe to changes of the state and the program.
    /// </summary>
    public interface ISoundProcessor
    {
        event EventHandler MuteStateChanged;
        event EventHandler ActiveProgramChanged;
        event EventHandler Connecting;
        event EventHandler<SoundProcessorConnectionChangedEventArgs> ConnectedChanged;
        event EventHandler BatteryLevelChanged;
        event EventHandler MicrophoneVolumeLevelChanged;
        event EventHandler StreamVolumeLevelChanged;
        event EventHandler RssiLevelChanged;
        event EventHandler LiveListenStarted;
        /// <summary>
        /// These events report state changes; read the matching property for the new value.
        /// </summary>
        event EventHandler LiveListenEnded; 

        Side Side { get; }

        State State { get; }

        ISoundProcessorProgram ActiveProgram { get; }

        /// <summary>
        /// Setting either volume to 0 is the same level used by muting.
        /// </summary>
        int MicrophoneVolumeLevel { get; set; }
        
        int StreamVolumeLevel { get; set; }

        /// <summary>
        /// Gets the state of sound processor's battery.
        /// </summary>
        BatteryLevel BatteryLevel { get; }

        int RssiLevel { get; }

        /// <summary>
        /// Gets the programs available for the sound processor (read only). 
        /// </summary>
        IList<ISoundProcessorProgram> Programs { get; }

        IDataLogging DataLogging { get; }

        ISoundProcessorInformation Information { get; }

        bool IsInLiveListenMode { get; }

        /// <summary>
        /// AutoReconnected is documented as not fully supported, so check this flag before relying
        /// on it.
        /// </summary>
        bool AutoReconnectSupported { get; } 

        bool ControlSyncEnabled { get; }

        bool MicrophoneMuted { get; }

        bool StreamMuted { get; }

        /// <summary>
        /// Gets a program for the sound processor with the given program number.
        /// </summary>
        ISoundProcessorProgram GetProgram(int programNumber);

        /// <summary>
        /// Live listen uses program slot 9 according to Constants.
        /// </summary>
        ISoundProcessorProgram GetLiveListenProgram(string deviceHardwareName);

        void ChangeActiveProgram(int programNumber);
        
        /// <summary>
        /// This is a single read; the Start and Stop methods below run the repeated reading at the
        /// RSSI interval.
        /// </summary>
        void ReadRssi();

        /// <summary>
        /// Sets sound processor's microphone volume to zero.
        /// </summary>
        void MuteMicrophone();

        void UnmuteMicrophone();

        /// <summary>
        /// Sets sound processor's streaming volume to zero.
        /// </summary>
        void MuteStream();
        
        void UnmuteStream();

        void Connect();
        void Disconnect();
        void PlayMelody(Melody melody);

        void StartReadingRssiLevelAsync();
        void StopReadingRssiLevel();
        
        void UnPair();
        
        /// <summary>
        /// Lets an existing instance be rebound to another detected processor instead of creating a
        /// new object.
        /// </summary>
        void PrepareForReuse(IDetectInformation detectInformation);
    }

    /// <summary>
    /// Shared by processors and unpaired peripherals.
    /// </summary>
    public enum State
    {
        Unknown,
        Connecting,
        Connected,
        Disconnected
    }
}
