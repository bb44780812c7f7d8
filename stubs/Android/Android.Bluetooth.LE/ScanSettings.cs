// Stand-in for Android's ScanSettings (Android.Bluetooth.LE): how a scan runs.
namespace Android.Bluetooth.LE
{
    public sealed class ScanSettings : Java.Lang.Object
    {
        private ScanSettings() { }

        public sealed class Builder : Java.Lang.Object
        {
            public Builder SetScanMode(ScanMode scanMode) => this;

            public ScanSettings Build() => new ScanSettings();
        }
    }
}
