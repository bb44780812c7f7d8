/*
 * Names the kinds of change a device can report, such as microphone and streaming volume, mute,
 * program, signal strength, battery and synchronization.
 */
namespace Oblalin.SmartApp.Core.Services.Connection
{
    public enum DeviceUpdateState
    {
        Unknown,
        MicrophoneVolumeChange, 
        StreamingVolumeChange,
        MuteWillChange,
        MuteChange,
        ProgramDidChange,
        ProgramWillChange,
        RssiChange,
        BatteryChange,
        LiveListenChange,
        ActiveProgramChanging,
        ActiveProgramChanged,
        Synchronizing,
        Synchronized,
    }
}
