/*
 * Category names that group tracking events, such as location, program, volume, bass and treble,
 * device status and settings; each value is the text that is sent.
 */
namespace Oblalin.SmartApp.Core.Services.Tracking
{
    public class TrackingEventCategory
    {
        public const string Location = "Location";
        public const string Program = "Program";
        public const string ProgramInformation = "Program Information";
        public const string ProgramDataLog = "Program Data Log";
        public const string Volume = "Volume";
        public const string BassAndTreble = "Bass And Treble";
        public const string DeviceStatus = "Device Status";
        public const string Settings = "Settings";
    }
}
