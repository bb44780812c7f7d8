/*
 * Keeps track of supported Bluetooth LE peripherals, both bonded and newly advertising, and
 * reports power changes, discoveries and scan timeouts through events. Bonded devices are found by
 * walking the adapter's bond list and connecting to each supported one directly. Connect and
 * disconnect handlers then move each device between the accessible list and an exclusion list of
 * pending attempts. Once a device has been tried too often, a filtered LE scan runs instead, and
 * its results arrive in OnScanResult. Unbonded devices seen by a scan are kept until their
 * pairing-mode timer runs out or they become paired. Adapter state broadcasts drive cleanup and
 * re-enable requests when Bluetooth goes off.
 */
using System;
using System.Linq;
using Oblalin.SmartApp.LowLevel.Common;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using System.Collections.Generic;
using Android.Bluetooth.LE;
using System.Threading.Tasks;
using Java.Util;

namespace Oblalin.SmartApp.LowLevel.Droid
{
    /// <summary>
    /// Derives from ScanCallback so that this same instance is handed to StartScan and StopScan and
    /// receives the scan results itself.
    /// </summary>
    public class BluetoothLEManager : ScanCallback, IBluetoothLEManager
    {
        public event EventHandler<BluetoothState> PowerStateChanged;
        public event EventHandler<IPeripheral> PeripheralDiscovered;
        public event EventHandler ScanTimeElapsed;

        private BluetoothManager bluetoothManager;
        private readonly BluetoothAdapter bluetoothAdapter;
        private BluetoothLeScanner bluetoothLeScanner;
        private readonly Handler handler;
        /// <summary>
        /// Lists are matched by Address rather than by reference; the exclusion list can hold the
        /// same peripheral more than once, one entry per direct connect attempt.
        /// </summary>
        private readonly List<IPeripheral> pairedAndAccessablePeripherals, pairedPeripherals, peripheralsExcludedFromScanning, discoveredUnpairedPeripherals;
        private readonly BluetoothPowerStateController powerStateController;
        /// <summary>
        /// All four names refer to one object, so scan results, connect and disconnect handling and
        /// the bonded-device pass all serialize against each other.
        /// </summary>
        private static readonly object detectionLock = new object(), pairedPeripheralConnectedLock = detectionLock, pairedPeripheralDisconnectedLock = detectionLock, discoverLock = detectionLock;

        public BluetoothLEManager()
        {
            var application = Android.App.Application.Context;

            // The handler runs on the main looper and is passed to every Peripheral created here.
            handler = new Handler(application.MainLooper);
            bluetoothManager = (BluetoothManager)application.GetSystemService(Context.BluetoothService);
            bluetoothAdapter = bluetoothManager.Adapter;
            // May be null while the adapter is off; StartScanning and the power-state handler
            // fetch it again later.
            bluetoothLeScanner = bluetoothManager.Adapter.BluetoothLeScanner;

            powerStateController = new BluetoothPowerStateController();
            // Registers for adapter state broadcasts; the controller's StateChanged is handled by
            // HandleBluetoothPowerStateChanged.
            application.RegisterReceiver(powerStateController, new IntentFilter(BluetoothAdapter.ActionStateChanged));
            // Runs on a worker thread because the check can sleep for three seconds before asking
            // the user to enable Bluetooth.
            Task.Run(() =>
            {
                CheckBluetoothStateAndSendRequestIfItsOff();
            });
            powerStateController.StateChanged += HandleBluetoothPowerStateChanged;

            // The lists must exist before the bonded-device pass below, which reads and fills
            // them.
            pairedAndAccessablePeripherals = new List<IPeripheral>();
            pairedPeripherals = new List<IPeripheral>();
            peripheralsExcludedFromScanning = new List<IPeripheral>();
            discoveredUnpairedPeripherals = new List<IPeripheral>();

            StartScanningForSupportedBondedPeripherals();
        }

        public BluetoothState State
        {
            get
            {
                var androidState = bluetoothAdapter.State;
                // Collapses every other adapter state, including the transitional ones, to Off.
                return (androidState == global::Android.Bluetooth.State.Connected || androidState == global::Android.Bluetooth.State.On) ? BluetoothState.On : BluetoothState.Off;
            }
        }

        public bool IsScanning { get; private set; }

        /// <summary>
        /// Runs for each advertisement that matches the service UUID filter; bonded devices join
        /// the accessible list, and unbonded ones are tracked and announced.
        /// </summary>
        public override void OnScanResult(ScanCallbackType callbackType, ScanResult result)
        {
            base.OnScanResult(callbackType, result);
            lock (discoverLock)
            {
                var device = result.Device;
                if (IsBluetoothDeviceSupported(device))
                {
                    IPeripheral peripheral;
                    if (device.BondState == Bond.Bonded)
                    {
                        // Reuses the tracked instance from the bonded-device pass when there is
                        // one, so its existing subscriptions are kept.
                        peripheral = pairedPeripherals.FirstOrDefault(p => p.Address == device.Address) ?? new Peripheral(device, null, new GattCallback(), handler);
                        if (!pairedAndAccessablePeripherals.Exists(p => p.Address == device.Address))
                        {
                            // Removing before adding keeps the handler from being attached twice
                            // to a reused instance.
                            peripheral.Disconnected -= HandlePairedPeripheralDisconnected;
                            peripheral.Disconnected += HandlePairedPeripheralDisconnected;
                            pairedAndAccessablePeripherals.Add(peripheral);
                        }
                    }
                    else
                    {
                        // A repeat advertisement from a known unbonded device only restarts its
                        // pairing-mode timer instead of creating a second instance.
                        peripheral = discoveredUnpairedPeripherals.FirstOrDefault(p => p.Address == device.Address);
                        if (peripheral == null)
                        {
                            peripheral = new Peripheral(device, null, new GattCallback(), handler);
                            peripheral.PairedStateChanged -= HandleDiscoveredUnpairedPeripheralPairedStateChanged;
                            peripheral.PairingModeTimeElapsed -= HandleDiscoveredUnpairedPeripheralPairingModeTimeElapsed;
                            peripheral.PairedStateChanged += HandleDiscoveredUnpairedPeripheralPairedStateChanged;
                            peripheral.PairingModeTimeElapsed += HandleDiscoveredUnpairedPeripheralPairingModeTimeElapsed;
                            discoveredUnpairedPeripherals.Add(peripheral);
                        }
                        else
                        {
                            ((Peripheral)peripheral).ResetPairingModeTimer();
                        }
                        // Raised for each advertisement, including repeats, so listeners can see
                        // the same peripheral many times.
                        RaisePeripheralDiscoveredEvent(peripheral);
                    }
                    // Clears exclusion entries of every other paired peripheral, while entries
                    // with this device's address stay.
                    peripheralsExcludedFromScanning.RemoveAll(p => p.Address != peripheral.Address && p.IsPaired);
                }
            }
        }

        /// <summary>
        /// scanningTime is in milliseconds, since it goes to Task.Delay. The stop and the
        /// ScanTimeElapsed event happen after the delay even when a scan was already running and
        /// the start call returned early.
        /// </summary>
        public async Task StartScanning(int scanningTime)
        {
            StartScanning();
            await Task.Delay(scanningTime);
            StopScanning();
            RaiseScanTimeElapsedEvent();
        }

        public void StopScanning()
        {
            // The flag is cleared even when there is no scanner object, so a later StartScanning
            // can try again.
            if (IsScanning)
            {
                IsScanning = false;
                if (bluetoothLeScanner != null)
                {
                    bluetoothLeScanner.StopScan(this);
                }
            }
        }

        public bool IsPeripheralPaired(string peripheralIdentifier)
        {
            try
            {
                // Any failure reading the bond list, for example while the adapter is unavailable,
                // is reported as not paired.
                return bluetoothAdapter.BondedDevices.FirstOrDefault(bondedDevice => bondedDevice.Address == peripheralIdentifier) != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// For Available, the call prunes peripherals that are no longer paired and runs a
        /// bonded-device pass, which can block about 1.2 seconds per device it connects. It then
        /// returns a copy so callers can't change the internal list.
        /// </summary>
        public List<IPeripheral> GetPairedPeripherals(string manufacturerUuidService, PeripheralAccessState state)
        {
            if (state == PeripheralAccessState.Available)
            {
                RefreshPairedAndAccessiblePeripheralsList();
                StartScanningForSupportedBondedPeripherals();
                return new List<IPeripheral>(pairedAndAccessablePeripherals);
            }
            // Any other state builds fresh, untracked Peripheral objects for every supported
            // bonded device on each call.
            return bluetoothAdapter.BondedDevices.Where(IsBluetoothDeviceSupported).Select(bondedBluetoothDevice => new Peripheral(bondedBluetoothDevice, null, new GattCallback(), handler)).Cast<IPeripheral>().ToList();
        }

        /// <summary>
        /// Counts the same sets that GetPairedPeripherals returns for the given state, with the
        /// same side effects for Available.
        /// </summary>
        public int GetNumberOfPairedPeripherals(string manufacturerUuidService, PeripheralAccessState state)
        {
            if (state == PeripheralAccessState.Available)
            {
                RefreshPairedAndAccessiblePeripheralsList();
                StartScanningForSupportedBondedPeripherals();
                return pairedAndAccessablePeripherals.Count;
            }
            return bluetoothAdapter.BondedDevices.Where(IsBluetoothDeviceSupported).Count();
        }

        private void CheckBluetoothStateAndSendRequestIfItsOff()
        {
            if (!bluetoothAdapter.IsEnabled)
            {
                // Gives the adapter three seconds to finish turning on before the enable request
                // is sent.
                System.Threading.Thread.Sleep(3000);
                if (!bluetoothAdapter.IsEnabled)
                {
                    SendRequestEnableBluetooth();
                }
            }
        }

        /// <summary>
        /// Clears the unbonded list at the start of each scan, so pairing candidates are rebuilt
        /// from fresh advertisements.
        /// </summary>
        private void StartScanning()
        {
            if (IsScanning)
            {
                return;
            }

            StopScanning();
            IsScanning = true;
            discoveredUnpairedPeripherals.Clear();

            // The scanner is fetched again because it may have been null or cleared when the
            // adapter was off. If it is still missing, the flag is reset and no scan starts.
            if (bluetoothLeScanner == null)
            {
                bluetoothLeScanner = bluetoothManager.Adapter.BluetoothLeScanner;
            }
            if (bluetoothLeScanner == null)
            {
                IsScanning = false;
                return;
            }
            bluetoothLeScanner.StartScan(new List<ScanFilter> { CreateScanFilter() }, CreateScanSettings(), this);
        }

        /// <summary>
        /// Only advertisements that carry the shared service UUID reach OnScanResult.
        /// </summary>
        private static ScanFilter CreateScanFilter()
        {
            var builder = new ScanFilter.Builder();
            var parcelUuid = ParcelUuid.FromString(Constants.GN_SERVICE_UUID);
            builder.SetServiceUuid(parcelUuid);
            return builder.Build();
        }

        private static ScanSettings CreateScanSettings()
        {
            var settingsBuilder = new ScanSettings.Builder();
            settingsBuilder.SetScanMode(ScanMode.Balanced);
            return settingsBuilder.Build();
        }

        /// <summary>
        /// Drops the device by address once its pairing-mode window ends; a later advertisement
        /// creates a new instance.
        /// </summary>
        private void HandleDiscoveredUnpairedPeripheralPairingModeTimeElapsed(object sender, EventArgs eventArgs)
        {
            var peripheral = (IPeripheral)sender;
            discoveredUnpairedPeripherals.RemoveAll(p => p.Address == peripheral.Address);
        }

        /// <summary>
        /// Moves a device between the accessible list and untracked as its bond appears or
        /// disappears. A paired device is not added twice.
        /// </summary>
        private void HandleDiscoveredUnpairedPeripheralPairedStateChanged(object sender, EventArgs eventArgs)
        {
            var peripheral = (IPeripheral)sender;
            if (peripheral.IsPaired)
            {
                if (!pairedAndAccessablePeripherals.Exists(p => p.Address == peripheral.Address))
                {
                    pairedAndAccessablePeripherals.Add(peripheral);
                }
                return;
            }
            pairedAndAccessablePeripherals.RemoveAll(p => p.Address == peripheral.Address);
        }

        private void HandleBluetoothPowerStateChanged(object sender, EventArgs eventArgs)
        {
            // The scanner reference is renewed on every state change, before the checks below.
            bluetoothLeScanner = bluetoothManager.Adapter.BluetoothLeScanner;

            if (State != BluetoothState.On)
            {
                // Unsubscribes before clearing so the dropped instances no longer call back into
                // this manager.
                foreach (var peripheral in discoveredUnpairedPeripherals)
                {
                    peripheral.PairedStateChanged -= HandleDiscoveredUnpairedPeripheralPairedStateChanged;
                    peripheral.PairingModeTimeElapsed -= HandleDiscoveredUnpairedPeripheralPairingModeTimeElapsed;
                }
                discoveredUnpairedPeripherals.Clear();
            }

            // Once the adapter is fully off or disconnected, every tracked paired peripheral is
            // disconnected and disposed and then purged from the accessible and exclusion lists,
            // and the user is asked to turn Bluetooth back on.
            if (bluetoothAdapter.State == global::Android.Bluetooth.State.Disconnected || bluetoothAdapter.State == global::Android.Bluetooth.State.Off)
            {
                foreach (var peripheral in pairedPeripherals)
                {
                    peripheral.DisconnectAsync(false, false);
                    ((Peripheral)peripheral).Dispose();
                }
                lock (detectionLock)
                {
                    pairedAndAccessablePeripherals.RemoveAll(p => pairedPeripherals.Contains(p));
                    peripheralsExcludedFromScanning.RemoveAll(p => pairedPeripherals.Contains(p));
                    pairedPeripherals.Clear();
                }

                bluetoothLeScanner = null;
                SendRequestEnableBluetooth();
            }

            // Listeners hear only about settled states; turning-on and turning-off broadcasts
            // raise no event.
            if (bluetoothAdapter.State == global::Android.Bluetooth.State.Connected || bluetoothAdapter.State == global::Android.Bluetooth.State.On || bluetoothAdapter.State == global::Android.Bluetooth.State.Disconnected || bluetoothAdapter.State == global::Android.Bluetooth.State.Off)
            {
                RaisePowerStateChangedEvent();
            }
        }

        private void RaiseScanTimeElapsedEvent()
        {
            if (ScanTimeElapsed != null)
            {
                ScanTimeElapsed(this, EventArgs.Empty);
            }
        }

        private void RaisePeripheralDiscoveredEvent(IPeripheral peripheral)
        {
            if (PeripheralDiscovered != null)
            {
                PeripheralDiscovered(this, peripheral);
            }
        }

        private void RaisePowerStateChangedEvent()
        {
            if (PowerStateChanged != null)
            {
                PowerStateChanged(this, State);
            }
        }

        private static bool IsBluetoothDeviceSupported(BluetoothDevice bluetoothDevice)
        {
            // Accepts only LE-type devices with a name that equals the literal "GN", or that
            // contains "Aid" but not "Hearing Aid Ph". A null device or null name is rejected.
            return bluetoothDevice != null && bluetoothDevice.Name != null && bluetoothDevice.Type == BluetoothDeviceType.Le && (bluetoothDevice.Name == "GN" || (bluetoothDevice.Name.Contains("Aid") && !bluetoothDevice.Name.Contains("Hearing Aid Ph")));
        }

        private static bool IsBluetoothDeviceAddressSupported(string address)
        {
            // Both sides are reduced to alphanumerics before the substring test, so separator
            // style in the address doesn't matter.
            return Constants.SUPPORTED_PERIPHERAL_ADDRESSES.Any(macAddress => address.ToAlphaNumeric().Contains(macAddress.ToAlphaNumeric()));
        }

        /// <summary>
        /// Does nothing while the adapter is disabled. Otherwise it walks the bonded devices under
        /// the shared lock and connects directly to each supported one that is not yet accessible.
        /// </summary>
        private void StartScanningForSupportedBondedPeripherals()
        {
            if (!bluetoothAdapter.IsEnabled)
            {
                return;
            }

            lock (detectionLock)
            {
                foreach (var bluetoothDevice in bluetoothAdapter.BondedDevices)
                {
                    if (IsBluetoothDeviceSupported(bluetoothDevice) && !pairedAndAccessablePeripherals.Exists(p => p.Address == bluetoothDevice.Address))
                    {
                        // Each pass adds one exclusion entry per device, so passes one to four
                        // attempt a direct connect with counts 0 to 3. On the fifth pass the count
                        // is 4, and a filtered scan starts instead so the device can be found by
                        // advertisement.
                        var peripheralsExcludedFromScanningCount = peripheralsExcludedFromScanning.Count(p => p.Address == bluetoothDevice.Address);
                        if (peripheralsExcludedFromScanningCount >= 4)
                        {
                            StartScanning();
                            continue;
                        }

                        var peripheral = pairedPeripherals.FirstOrDefault(p => p.Address == bluetoothDevice.Address);
                        if (peripheral == null)
                        {
                            peripheral = new Peripheral(bluetoothDevice, null, new GattCallback(), handler);
                            pairedPeripherals.Add(peripheral);
                        }

                        // The attempt is recorded even when the device is already connected or
                        // connecting. It is removed again in HandlePairedPeripheralConnected or
                        // after a disconnect not made by the user.
                        peripheralsExcludedFromScanning.Add(peripheral);

                        var profileState = bluetoothManager.GetConnectionState(bluetoothDevice, ProfileType.Gatt);
                        if (profileState == ProfileState.Connected || profileState == ProfileState.Connecting)
                        {
                            continue;
                        }

                        // Detach-then-attach keeps exactly one subscription when the same instance
                        // is retried on later passes.
                        peripheral.Connected -= HandlePairedPeripheralConnected;
                        peripheral.Disconnected -= HandlePairedPeripheralDisconnected;
                        peripheral.Connected += HandlePairedPeripheralConnected;
                        peripheral.Disconnected += HandlePairedPeripheralDisconnected;

                        // Nothing sets this event, so WaitOne always waits the full 1200 ms. This
                        // spaces out consecutive connect attempts while the lock is held.
                        var connectSpacingEvent = new System.Threading.ManualResetEvent(false);
                        peripheral.ConnectAsync();
                        connectSpacingEvent.WaitOne(1200);
                    }
                }
            }
        }

        private void HandlePairedPeripheralDisconnected(object sender, DisconnectedEventArgs e)
        {
            lock (pairedPeripheralDisconnectedLock)
            {
                var peripheral = (IPeripheral)sender;
                // After a user disconnect, the device leaves the accessible list. An exclusion
                // entry is added only if every existing entry has another address and is paired,
                // which also holds for an empty list. Any other disconnect reason clears the
                // device's paired exclusion entries, which lets the next pass retry it directly.
                if (e.Reason == DisconnectedReason.DisconnectedByUser)
                {
                    pairedAndAccessablePeripherals.RemoveAll(p => p.Address == peripheral.Address);
                    peripheral.Connected -= HandlePairedPeripheralConnected;
                    peripheral.Connected += HandlePairedPeripheralConnected;
                    if (peripheralsExcludedFromScanning.All(p => p.Address != peripheral.Address && p.IsPaired))
                    {
                        peripheralsExcludedFromScanning.Add(peripheral);
                    }
                }
                else
                {
                    peripheralsExcludedFromScanning.RemoveAll(p => p.Address == peripheral.Address && p.IsPaired);
                }
            }
        }

        private void HandlePairedPeripheralConnected(object sender, ConnectedEventArgs e)
        {
            lock (pairedPeripheralConnectedLock)
            {
                var peripheral = (IPeripheral)sender;
                // Adds the device only when every accessible entry has a different address and is
                // paired; an empty list qualifies. All of the device's exclusion entries are then
                // cleared, which resets its attempt count.
                if (pairedAndAccessablePeripherals.All(p => p.Address != peripheral.Address && p.IsPaired))
                {
                    pairedAndAccessablePeripherals.Add(peripheral);
                }
                peripheralsExcludedFromScanning.RemoveAll(p => p.Address == peripheral.Address);
            }
        }

        private void RefreshPairedAndAccessiblePeripheralsList()
        {
            // Drops peripherals whose bond has gone, so the Available queries report only
            // currently paired devices.
            pairedAndAccessablePeripherals.RemoveAll(p => !p.IsPaired);
        }

        private static void SendRequestEnableBluetooth()
        {
            var enableBtIntent = new Intent(BluetoothAdapter.ActionRequestEnable);
            // NewTask is needed because the activity is started from the application context
            // rather than from an activity.
            enableBtIntent.AddFlags(ActivityFlags.NewTask);
            Android.App.Application.Context.StartActivity(enableBtIntent);
        }
    }
}
