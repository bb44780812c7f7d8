/*
 * Maps detect information to a concrete device object. For manufacturer Callano, the model name
 * picks Joe, Thor or Averell, and any other case raises SoundProcessorTypeNotSupportedException.
 * DemoSoundProcessor is created from a side alone, without detect information.
 */
using Audiology.General;
using System;
using System.Diagnostics;
using AlveTro.ISoundProcessors;

namespace AlveTro.SoundProcessors
{
    public class SoundProcessorFactory : ISoundProcessorFactory
    {
        private bool isInDebuggingMode;

        public ISoundProcessor CreateDemoSoundProcessor(Side side)
        {
            return new DemoSoundProcessor(side);
        }

        /// <summary>
        /// The model is checked for null before the manufacturer, so a null model throws
        /// ArgumentNullException even for an unsupported manufacturer.
        /// </summary>
        public ISoundProcessor CreateSoundProcessor(IDetectInformation detectInformation)
        {
            isInDebuggingMode = false;

            if (detectInformation.SoundProcessorModel == null)
            {
                throw new ArgumentNullException("detectInformation");
            }

            if (detectInformation.ManufacturerName == Constants.CALLANO)
            {
                // "Oblalin 5" must match exactly, including case. The other two model names are
                // compared case-insensitively.
                if (detectInformation.SoundProcessorModel == Constants.JOE_SOUNDPROCESSOR_MODEL)
                {
                    return new Joe(detectInformation);
                }

                // ToLower uses the current culture on both sides of the comparison.
                if (detectInformation.SoundProcessorModel.ToLower() == Constants.THOR_SOUNDPROCESSOR_MODEL.ToLower())
                {
                    return new Thor(detectInformation);
                }

                if (detectInformation.SoundProcessorModel.ToLower() == Constants.AVERELL_SOUNDPROCESSOR_MODEL.ToLower())
                {
                    return new Averell(detectInformation);
                }
            }

            if(isInDebuggingMode)
            {
                return CreateDebugSoundProcessor(detectInformation);
            }

            // Reached for a non-Callano manufacturer, or for a Callano model that matches none of
            // the three names.
            throw new SoundProcessorTypeNotSupportedException("The specified sound processor model is not supported.");
        }

        [Conditional("DEBUG")]
        private void PerformDebugModeCheck()
        {
            isInDebuggingMode = true;
        }

        private static ISoundProcessor CreateDebugSoundProcessor(IDetectInformation detectInformation)
        {
            if (detectInformation.SoundProcessorModel == Constants.LINX_SOUNDPROCESSOR_MODEL ||
                detectInformation.SoundProcessorModel == Constants.LINX2_SOUNDPROCESSOR_MODEL ||
                detectInformation.SoundProcessorModel == Constants.LINX2_1_SOUNDPROCESSOR_MODEL)
            {
                return new Linx(detectInformation);
            }

            throw new SoundProcessorTypeNotSupportedException("The specified sound processor model is not supported.");
        }

        /// <summary>
        /// Support here is decided by the manufacturer name alone, so any Callano unit counts as
        /// supported, even one whose model CreateSoundProcessor would reject.
        /// </summary>
        public bool IsSoundProcessorSupported(IDetectInformation detectionInformation)
        {
            isInDebuggingMode = false;

            if (detectionInformation.ManufacturerName == Constants.CALLANO)
            {
                return true;
            }

            if (isInDebuggingMode && detectionInformation.ManufacturerName == Constants.GN_RESOUND)
            {
                return true;
            }

            return false;
        }
    }
}
