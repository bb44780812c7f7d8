// Stand-in for Android's Bluetooth enums (Android.Bluetooth): adapter state, bond state, device type, GATT status, profile state and type.
namespace Android.Bluetooth
{
    public enum State
    {
        Disconnected = 0,
        Connected = 2,
        Off = 10,
        On = 12
    }

    public enum Bond
    {
        None = 10,
        Bonded = 12
    }

    public enum BluetoothDeviceType
    {
        Le = 2
    }

    public enum GattStatus
    {
    }

    public enum ProfileState
    {
        Disconnected = 0,
        Connecting = 1,
        Connected = 2,
        Disconnecting = 3
    }

    public enum ProfileType
    {
        Gatt = 7
    }
}
