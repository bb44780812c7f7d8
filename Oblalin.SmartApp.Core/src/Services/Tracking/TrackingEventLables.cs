/*
 * Label values for tracking events: on and off, mute and unmute, and one label for each program
 * type, each sent as written here.
 */
namespace Oblalin.SmartApp.Core.Services.Tracking
{
    public class TrackingEventLables
    {
        public const string On = "On";
        public const string Off = "Off";
        public const string ProgramTypeStreaming = "Program Type Streaming";
        public const string ProgramTypePlus = "Program Type Plus";
        public const string ProgramTypePlusStreaming = "Program Type Plus Streaming";
        public const string ProgramTypeOriginal = "Program Type Original";
        public const string Mute = "Mute";
        public const string Unmute = "Unmute";
    }
}
