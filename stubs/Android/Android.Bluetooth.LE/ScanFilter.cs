// Stand-in for Android's ScanFilter (Android.Bluetooth.LE): which advertisers a scan reports.
using Android.OS;

namespace Android.Bluetooth.LE
{
    public sealed class ScanFilter : Java.Lang.Object
    {
        private ScanFilter() { }

        public sealed class Builder : Java.Lang.Object
        {
            public Builder SetServiceUuid(ParcelUuid serviceUuid) => this;

            public ScanFilter Build() => new ScanFilter();
        }
    }
}
