// Stand-in for Android's BluetoothAdapter (Android.Bluetooth): an adapter that is present and on, with nothing bonded and nothing in range.
using System.Collections.Generic;
using Android.Bluetooth.LE;

namespace Android.Bluetooth
{
    public sealed class BluetoothAdapter : Java.Lang.Object
    {
        public const string ActionRequestEnable = "android.bluetooth.adapter.action.REQUEST_ENABLE";
        public const string ActionStateChanged = "android.bluetooth.adapter.action.STATE_CHANGED";

        internal BluetoothAdapter() { }

        public State State => State.On;

        public bool IsEnabled => true;

        public ICollection<BluetoothDevice> BondedDevices => new List<BluetoothDevice>();

        public BluetoothLeScanner BluetoothLeScanner { get; } = new BluetoothLeScanner();
    }
}
