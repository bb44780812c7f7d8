/*
 * Two-value Bluetooth on/off state, carried to subscribers by BluetoothStateChangedEventArgs.
 */
namespace AlveTro.ISoundProcessors
{
    public enum BluetoothState
    {
        On,
        Off
    }
}
