/*
 * Event payload for the detector's BluetoothStateChanged event, carrying the new BluetoothState,
 * which is fixed at construction.
 */
using System;

namespace AlveTro.ISoundProcessors
{
    public class BluetoothStateChangedEventArgs : EventArgs
    {
        public BluetoothStateChangedEventArgs (BluetoothState state)
        {
            State = state;
        }

        public BluetoothState State { get; }
    }
}
