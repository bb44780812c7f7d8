// Stand-in for Android's BluetoothManager (Android.Bluetooth): the phone's one Bluetooth adapter; no device is ever connected.
namespace Android.Bluetooth
{
    public sealed class BluetoothManager : Java.Lang.Object
    {
        internal BluetoothManager() { }

        public BluetoothAdapter Adapter { get; } = new BluetoothAdapter();

        public ProfileState GetConnectionState(BluetoothDevice device, ProfileType profile) => ProfileState.Disconnected;
    }
}
