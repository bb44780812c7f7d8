using Audiology.General;
using AlveTro.ISoundProcessors;
using System;

namespace Oblalin.SmartApp.Core
{
    internal static class ProgramSideExtensions
    {
        /// <summary>
        /// Any side other than Left or Right, such as None, maps to None.
        /// </summary>
        public static Side GetOppositeSide(this Side side)
        {
            switch (side)
            {
                case Side.Right:
                    return Side.Left;
                case Side.Left:
                    return Side.Right;
            }

            return Side.None;
        }

        /// <summary>
        /// Every indication needs a case here; a new value that is not added throws at runtime,
        /// including through the delay lookup.
        /// </summary>
        public static Melody GetMelodyPatternForVisualIndication(this VisualIndication visualIndication)
        {
            switch (visualIndication)
            {
                case VisualIndication.Step2Touch:
                    return Melody.Tones_Tone1;
                case VisualIndication.Step3Tap:
                    return Melody.Tones_Tone2;
                case VisualIndication.Step4Application:
                    return Melody.Tones_Tone3;
                case VisualIndication.Step5Application:
                // Both step 5 variants share the full three-tone melody.
                case VisualIndication.Step5NoApplication:
                    return Melody.Tones_Tone123;
                case VisualIndication.RemoteDisconnected:
                    return Melody.Useroperation_PlayConfirm;
                case VisualIndication.SoundProcessorsConnected:
                    return Melody.Useroperation_Find;
                case VisualIndication.LockEnabled:
                    return Melody.Tones_Tone123Again;
                case VisualIndication.UnLockEnabled:
                    return Melody.Useroperation_BatteryLow;
                case VisualIndication.ExtraProcessorConnected:
                    return Melody.Tones_Tone1Again;
                case VisualIndication.Finding:
                    return Melody.Useroperation_PowerUp;
                default:
                    throw new ArgumentOutOfRangeException("The specified visual indication value does not exist.");
            }
        }
    }
}
