// Stand-in for Android's ScanMode (Android.Bluetooth.LE): power/latency trade-off of a scan.
namespace Android.Bluetooth.LE
{
    public enum ScanMode
    {
        Balanced = 1
    }
}
