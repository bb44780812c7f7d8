/*
 * GATT service UUID strings. 180A and 1800 are the standard 16-bit Device Information and Generic
 * Access services, FEFE is another 16-bit id, and the two long values are 128-bit.
 */
namespace AlveTro.ISoundProcessors
{
    public class ServiceConstants
    {
        public const string GN_SERVICE = "FEFE";
        public const string DEVICE_INFORMATION_SERVICE = "180A";
        public const string GATT_SERVICE = "7D74F4BD-C74A-4431-862C-CCE884371592";
        public const string GAP_SERVICE = "1800";
        public const string GN_P_FIVE_SERVICE = "4D56D4F5-AF39-4885-9525-9F68C18FF451";
    }
}
