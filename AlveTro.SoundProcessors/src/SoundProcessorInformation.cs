/*
 * Holds the identity and revision strings of one sound processor exactly as passed to the
 * constructor. Six of them are fixed after construction; LastFittedID and OtherNetworkAddress can
 * still be replaced from within this assembly.
 */
using AlveTro.ISoundProcessors;

namespace AlveTro.SoundProcessors
{
    public class SoundProcessorInformation : ISoundProcessorInformation
    {
        /// <summary>
        /// No argument is checked, so any of these values may be null.
        /// </summary>
        public SoundProcessorInformation(string manufacturer, string model, string serialNumber, string lastFittedID, string firmwareRevision, string hardwareRevision, string identifier, string otherNetworkAddress)
        {
            Manufacturer = manufacturer;
            Model = model;
            SerialNumber = serialNumber;
            LastFittedID = lastFittedID;
            FirmwareRevision = firmwareRevision;
            HardwareRevision = hardwareRevision;
            Identifier = identifier;
            OtherNetworkAddress = otherNetworkAddress;
        }

        public string Manufacturer { get; }

        public string Model { get; }

        public string SerialNumber { get; }

        public string LastFittedID { get; internal set; }

        public string FirmwareRevision { get; }

        public string HardwareRevision { get; }

        public string Identifier { get; }

        public string OtherNetworkAddress { get; internal set; }
    }
}
