using Audiology.General;

namespace AlveTro.ISoundProcessors
{
    /// <summary>
    /// Provides methods to create sound processor objects.
    /// </summary>
    public interface ISoundProcessorFactory
    {
        /// <summary>
        /// Creates a demo sound processor. Could be used only in demo mode.
        /// </summary>
        ISoundProcessor CreateDemoSoundProcessor(Side side);
        /// <summary>
        /// Check IsSoundProcessorSupported before calling this.
        /// </summary>
        ISoundProcessor CreateSoundProcessor(IDetectInformation detectInformation);
        /// <summary>
        /// Support is decided from the detect information, such as the reported model.
        /// </summary>
        bool IsSoundProcessorSupported(IDetectInformation detectionInformation);       
    }
}
