/*
 * Extension helpers for Side and VisualIndication. GetOppositeSide swaps left and right.
 * GetMelodyPatternForVisualIndication maps each indication to the melody whose duration Constants
 * uses to time it, and it throws for any value it does not list.
 */
using Audiology.General;
using AlveTro.ISoundProcessors;
using System;

namespace Oblalin.SmartApp.Core
{
    internal static class ProgramSideExtensions
    {
        /// <summary>
        /// Any side other than Left or Right, such as Unknown, maps to Unknown.
        /// </summary>
        public static Side GetOppositeSide(this Side side)
        {
            // Applying this twice to Left or Right returns the original side, while Unknown stays
            // Unknown.
            switch (side)
            {
                case Side.Right:
                    return Side.Left;
                case Side.Left:
                    return Side.Right;
            }

            return Side.Unknown;
        }

        /// <summary>
        /// The mapping is one to one by name except in two cases: program 5 is handled below, and
        /// ProgramStreamingSelected becomes StreamingEnabled.
        /// </summary>
        public static Melody GetMelodyPatternForVisualIndication(this VisualIndication visualIndication)
        {
            switch (visualIndication)
            {
                case VisualIndication.VolumeChange:
                    return Melody.VolumeChange;
                case VisualIndication.VolumeLimitReached:
                    return Melody.VolumeLimitReached;
                case VisualIndication.Program1Selected:
                    return Melody.Program1Selected;
                case VisualIndication.Program2Selected:
                    return Melody.Program2Selected;
                case VisualIndication.Program3Selected:
                    return Melody.Program3Selected;
                case VisualIndication.Program4Selected:
                // There is no program 5 melody; program 5 waits as long as program 4.
                case VisualIndication.Program5Selected:
                    return Melody.Program4Selected;
                case VisualIndication.ProgramStreamingSelected:
                    return Melody.StreamingEnabled;
                case VisualIndication.LowBatteryWarning:
                    return Melody.LowBatteryWarning;
                case VisualIndication.SoundProcessorOn:
                    return Melody.SoundProcessorOn;
                case VisualIndication.FlightModeSelected:
                    return Melody.FlightModeSelected;
                default:
                    // A new VisualIndication value must be added to this switch; otherwise
                    // GetDelayTimeForVisualIndication throws for it.
                    throw new ArgumentOutOfRangeException("The specified visual indication value does not exist.");
            }
        }
    }
}
