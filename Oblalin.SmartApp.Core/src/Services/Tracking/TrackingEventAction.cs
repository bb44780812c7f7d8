/*
 * Action names attached to tracking events: generic edits and counts, device connection, battery,
 * fitting and firmware events, pairing failures, and per-side microphone and streaming volume and
 * bass and treble changes. Each value is the text that is sent, and for several device actions it
 * drops the Device prefix, e.g. DeviceConnected sends "Connected".
 */
namespace Oblalin.SmartApp.Core.Services.Tracking
{
    public class TrackingEventAction
    {
        public const string Add = "Add";
        public const string Update = "Update";
        public const string Delete = "Delete";
        public const string Count = "Count";
        public const string Changed = "Changed";
        public const string Saved = "Saved";
        public const string DeviceConnected = "Connected";
        public const string DeviceDisconnected = "Disconnected";
        public const string DeviceBatteryLow = "Battery Low";
        public const string Notifications = "Notifications";
        public const string DeviceFirstfit = "First fit";
        public const string DeviceRefit = "Refit";
        public const string MicrophoneVolumeLeft = "Microphone Volume Left";
        public const string MicrophoneVolumeRight = "Microphone Volume Right";
        public const string StreamingVolumeLeft = "Streaming Volume Left";
        public const string StreamingVolumeRight = "Streaming Volume Right";
        public const string Bass = "Bass";
        public const string Treble = "Treble";
        public const string IncompatibleFirmware = "Incompatible Firmware";
        public const string PairingFailed = "Pairing Failed";
    }
}
