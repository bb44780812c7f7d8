/*
 * Read-only description of a found sound processor: device information strings, pairing state,
 * side, own and other ids, and the means to reach it.
 */
using Audiology.General;

namespace AlveTro.ISoundProcessors
{
    /// <summary>
    /// Provides basic information about a found sound processor.
    /// </summary>
    public interface IDetectInformation
    {
        string ManufacturerName { get; }

        string SoundProcessorModel { get; }

        string SoundProcessorSerialNumber { get; }

        bool IsPaired { get; }

        /// <summary>
        /// Typed as object, so callers must cast it to the platform's peripheral type.
        /// </summary>
        object Peripheral { get; }

        IUnpairedPeripheral UnpairedPeripheral { get; }

        Side Side { get; }

        string DeviceName { get; }

        string OwnId { get; }

        string OtherId { get; }

        string SoundProcessorIdentifier { get; }

        string SoundProcessorFirmwareVersion { get; }

        string SoundProcessorHardwareVersion { get; }
    }
}
