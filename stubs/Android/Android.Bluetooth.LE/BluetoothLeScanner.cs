// Stand-in for Android's BluetoothLeScanner (Android.Bluetooth.LE): scans that find nothing (no device in range).
using System.Collections.Generic;

namespace Android.Bluetooth.LE
{
    public sealed class BluetoothLeScanner : Java.Lang.Object
    {
        internal BluetoothLeScanner() { }

        public void StartScan(IList<ScanFilter> filters, ScanSettings settings, ScanCallback callback) { }

        public void StopScan(ScanCallback callback) { }
    }
}
