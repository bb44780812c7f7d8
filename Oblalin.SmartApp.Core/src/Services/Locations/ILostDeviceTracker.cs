/*
 * Receives detection information separately for the right and left devices, with one setter per
 * side.
 */
using AlveTro.ISoundProcessors;

namespace Oblalin.SmartApp.Core.Services.Locations
{
    public interface ILostDeviceTracker
    {
        void SetRightSideDevice(IDetectInformation detectInformation);
        void SetLeftSideDevice(IDetectInformation detectInformation);
    }
}
