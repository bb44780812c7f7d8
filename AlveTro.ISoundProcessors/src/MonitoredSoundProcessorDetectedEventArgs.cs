/*
 * Event payload for ISoundProcessorDetector.MonitoredSoundProcessorDetected, carrying the found
 * processor's detect information, which is fixed at construction.
 */
using System;

namespace AlveTro.ISoundProcessors
{
    public class MonitoredSoundProcessorDetectedEventArgs : EventArgs
    {
        public MonitoredSoundProcessorDetectedEventArgs (IDetectInformation detectInformation)
        {
            DetectInformation = detectInformation;
        }

        public IDetectInformation DetectInformation { get; }
    }
}
