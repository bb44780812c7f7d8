/*
 * Read-only identification strings for a sound processor: manufacturer, model, serial number,
 * firmware and hardware revisions, last fitting id, identifier and other network address.
 */
namespace AlveTro.ISoundProcessors
{
    /// <summary>
    /// Provides sound processor information.
    /// </summary>
    public interface ISoundProcessorInformation
    {
        string Manufacturer { get; }
        string Model { get; }
        string SerialNumber { get; }
        string LastFittedID { get; }
        string FirmwareRevision { get; }
        string HardwareRevision { get; }
        string Identifier { get; }
        string OtherNetworkAddress { get; }
    }
}
