/*
 * Describes one sound processor as the app sees it. It raises events for connecting, connection
 * changes and live-listen start and end. It exposes readable status such as battery, signal
 * strength, side, model and firmware, and settable volume, streaming, bass and treble levels. It
 * also offers operations for programs, melodies, signal-strength reading and disconnection. The
 * underlying ISoundProcessor is attached through SetSoundprocessor and read back through
 * GetSoundprocessor.
 */
using System;
using System.Collections.Generic;

using Audiology.General;

using Oblalin.SmartApp.Core.Services.Programs;
using Oblalin.SmartApp.Core.Services.VisualIndications;
using AlveTro.ISoundProcessors;

namespace Oblalin.SmartApp.Core.Services.Connection
{
    public interface IConnectionDevice {

        event EventHandler Connecting;
		event EventHandler<ConnectionChangedEventArgs> ConnectionChanged;
		event EventHandler<System.EventArgs> LiveListenModeStarted;
		event EventHandler<System.EventArgs> LiveListenModeEnded;
        
        int ActiveProgramNumber { get; }
        bool Available { get; }
        BatteryLevel BatteryLevel { get; }
        bool HasBimodalPair { get; }
        string ProgramId { get; set; }
        int VolumeLevel { get; set; }
        bool VolumeMute { get; set; }
        int StreamingLevel { get; set; }
        bool StreamingMute { get; set; }
        int BassLevel { get; set; }
        int TrebleLevel { get; set; }
        string SerialNumber { get; }
        Side Side { get; }
        string LastFittedID { get; }

        bool IsLoggDataAvailable { get; }

        float TotalUpTime { get; }

        /// <summary>
        /// Maps an int key to a float up-time value; TotalUpTime is likewise a float.
        /// </summary>
        IReadOnlyDictionary<int, float> UpTimePerProgram { get; }

        string Model { get; }
        string Manufacturer { get; }
        int Rssi { get; }

        bool IsInLiveListenMode { get; }

        string HardwareRevision { get; }
        string FirmwareRevision { get; }

        IVisualIndicator VisualIndicator { get; }

        string Identifier { get; }

        SoundProcessorState State { get; }

        bool ControlSyncEnabled { get; }

        /// <summary>
        /// Takes a ProgramSide, which also allows Both, whereas the Side property uses the
        /// two-valued Audiology.General.Side.
        /// </summary>
        List<Program> ExtractPrograms(ProgramSide side);
        void SetSoundprocessor(ISoundProcessor soundprocessor);
        ISoundProcessor GetSoundprocessor();
        void Disconnect(bool force);
        void PlayMelody(Melody melody);
        void ChangeProgram(Program program, bool applyToSoundprocessor);
        void StartReadingRssiLevel();
        void StopReadingRssiLevel();
        /// <summary>
        /// Sets treble and bass together in one call, unlike the separate TrebleLevel and BassLevel
        /// setters.
        /// </summary>
        void SetProgramTrebleAndBassLevel(int trebleLevel, int bassLevel, bool silent);
        int GetNumberOfPrograms();
        IList<string> GetProgramTypesOrderByProgramNumber();
        Program GetLiveListenProgram(ProgramSide side);
	}
}
