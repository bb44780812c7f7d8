/*
 * Contract for a Bluetooth LE adapter wrapper. It reports power state through State and
 * PowerStateChanged. It scans for a given time, raising PeripheralDiscovered for each found device
 * and ScanTimeElapsed when the period ends. It also lists or counts already paired peripherals,
 * filtered by a service UUID and a PeripheralAccessState.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Oblalin.SmartApp.LowLevel.Common
{
    public enum BluetoothState { On, Off, Unknown };

    public enum PeripheralAccessState { Available, All }

    public interface IBluetoothLEManager
    {
        event EventHandler<BluetoothState> PowerStateChanged;

        event EventHandler<IPeripheral> PeripheralDiscovered;
        event EventHandler ScanTimeElapsed;

        BluetoothState State { get; }
        bool IsScanning { get; }

        Task StartScanning(int scanningTime);

        void StopScanning();

        List<IPeripheral> GetPairedPeripherals(string manufacturerUuidService, PeripheralAccessState state);

        int GetNumberOfPairedPeripherals(string manufacturerUuidService, PeripheralAccessState state);

        bool IsPeripheralPaired(string peripheralIdentifier);

        void Dispose();
    }
}
