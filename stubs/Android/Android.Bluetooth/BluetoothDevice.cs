// Stand-in for Android's BluetoothDevice (Android.Bluetooth): a remote device; none is ever found here, so none is ever built.
namespace Android.Bluetooth
{
    public sealed class BluetoothDevice : Java.Lang.Object
    {
        internal BluetoothDevice() { }

        public string Address { get; }

        public string Name { get; }

        public BluetoothDeviceType Type { get; }

        public Bond BondState { get; private set; }

        public BluetoothGatt ConnectGatt(Android.Content.Context context, bool autoConnect, BluetoothGattCallback callback) => new BluetoothGatt();

        public bool CreateBond() => false;

        public bool SetPairingConfirmation(bool confirm) => false;

        // Android's hidden removeBond(), which the app calls through reflection.
        internal bool RemoveBond()
        {
            BondState = Bond.None;
            return true;
        }
    }
}
