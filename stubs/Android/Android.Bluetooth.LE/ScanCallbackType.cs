// Stand-in for Android's ScanCallbackType (Android.Bluetooth.LE): why a scan result was reported.
namespace Android.Bluetooth.LE
{
    public enum ScanCallbackType
    {
    }
}
