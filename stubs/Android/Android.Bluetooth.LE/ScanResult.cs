// Stand-in for Android's ScanResult (Android.Bluetooth.LE): a device seen by a scan.
namespace Android.Bluetooth.LE
{
    public sealed class ScanResult : Java.Lang.Object
    {
        internal ScanResult() { }

        public BluetoothDevice Device { get; }
    }
}
