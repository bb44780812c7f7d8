/*
 * Contract for one remote Bluetooth LE device and its connection lifecycle. Connect, disconnect,
 * service discovery and RSSI reads are void calls with no return value. Their outcomes arrive only
 * through the Connected, Disconnected, ServicesDiscovered and RssiLevelChanged events, so a caller
 * must subscribe before calling. RssiLevel is nullable, and DisconnectAsync takes optional failure
 * and force flags that default to false.
 */
using System;

namespace Oblalin.SmartApp.LowLevel.Common
{
    public enum PeripheralState { Connected, Disconnected, Unknown, Connecting }

    public interface IPeripheral
    {
        event EventHandler<ConnectedEventArgs> Connected;

        event EventHandler PairedStateChanged;

        event EventHandler PairingModeTimeElapsed;

        event EventHandler<DisconnectedEventArgs> Disconnected;

        event EventHandler ServicesDiscovered;

        event EventHandler<BluetoothState> BluetoothStateChanged;

        event EventHandler RssiLevelChanged;

        string Name { get; }

        PeripheralState State { get; }

        string Identifier { get; }

        IService[] Services { get; }

        bool IsPaired { get; }

        Int32? RssiLevel { get; }

        string Address { get; }

        bool AutoReconnectSupported { get; }

        void DiscoverServicesAsync();

        void ConnectAsync();

        void DisconnectAsync(bool dueToFailure = false, bool force = false);

        void ReadRssiLevelAsync();

        void Pair(bool setPairingConfirmation);

        void UnPair();
    }

}
