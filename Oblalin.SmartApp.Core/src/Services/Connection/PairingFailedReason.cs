/*
 * Reasons a pairing attempt can fail; TimeElapsed is zero, so an unset value reads TimeElapsed.
 */
namespace Oblalin.SmartApp.Core.Services.Connection
{
    public enum PairingFailedReason
    {
        TimeElapsed,
        IncompatibleFirmware,
        LikelyIncompatibleFirmware,
        NoSoundProcessorsFound,
        NonCompatibleDeviceFound,
        Unknown
    }
}
