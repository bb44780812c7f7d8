/*
 * Shared values for peripheral address filtering, event waiting and the GN service UUID.
 */
namespace Oblalin.SmartApp.LowLevel.Common
{
    public class Constants
    {
        /// <summary>
        /// Each entry has four colon-separated octets, shorter than a full six-octet Bluetooth
        /// address.
        /// </summary>
        public static readonly string[] SUPPORTED_PERIPHERAL_ADDRESSES = new[] { "7C:A1:5D:14", "7C:A1:5D:15", "7C:A1:5D:0C" };

        /// <summary>
        /// Holds 7000; the unit is not stated here.
        /// </summary>
        public const int PERIPHERAL_EVENTS_WAITING_TIME = 7000;

        /// <summary>
        /// This is the 16-bit value FEFE expanded into the full Bluetooth base UUID in lower case.
        /// BleUtilities keys it only as "FEFE", so looking up this string returns the fallback
        /// text.
        /// </summary>
        public const string GN_SERVICE_UUID = "0000fefe-0000-1000-8000-00805f9b34fb";

    }
}
