// Stand-in for Android's ScanCallback (Android.Bluetooth.LE): receives scan results.
namespace Android.Bluetooth.LE
{
    public abstract class ScanCallback : Java.Lang.Object
    {
        public virtual void OnScanResult(ScanCallbackType callbackType, ScanResult result) { }
    }
}
