/*
 * Finds sound processors over Bluetooth LE and keeps two observable lists: paired units ready to
 * use, and unpaired peripherals seen while scanning. DetectAsync starts a background loop that
 * polls the manager's available paired peripherals every second and adds qualifying ones to
 * DetectedSoundProcessors. StartScanningAsync runs a separate scan whose discovery handler fills
 * DetectedUpairedPeripherals. detectCancellationIsPending is shared by the loop, the scan restart
 * and the power handler: DetectAsyncCancel and a radio switch-off set it, and DetectAsync clears
 * it. Dispose drops the manager, and detection or monitoring create a new one when they find none.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using AlveTro.ISoundProcessors;
using Oblalin.SmartApp.LowLevel.Common;
using BluetoothState = AlveTro.ISoundProcessors.BluetoothState;

namespace AlveTro.SoundProcessors
{
    public class SoundProcessorDetector : ISoundProcessorDetector
    {
        /// <summary>
        /// Static, so every detector instance shares one lock. It covers only resetting the flags
        /// and launching the detection task, not the polling loop itself.
        /// </summary>
        private static readonly object detectionLock = new object();
        /// <summary>
        /// Poll interval in milliseconds, used by both the detection loop and the monitoring loop.
        /// </summary>
        private const int SLEEP_TIME_BETWEEN_DETECT = 1000;

        /// <summary>
        /// Not readonly, because Dispose sets it to null and detection or monitoring then create a
        /// new one from bluetoothLeAdapter.
        /// </summary>
        private IBluetoothLEManager bluetoothLEManager;
        /// <summary>
        /// Set by DetectAsyncCancel and by a radio switch-off. The detection loop and
        /// HandleScanTimeElapsed read it to stop work, and it is cleared when detection starts or
        /// resumes.
        /// </summary>
        private bool detectCancellationIsPending;
        private readonly IBluetoothLeAdapter bluetoothLeAdapter;
        /// <summary>
        /// Identifiers polled by the monitoring loop; that loop ends once this list becomes empty.
        /// </summary>
        private readonly IList<string> monitoredSoundProcessorIdentifiers;
        /// <summary>
        /// True while a monitoring task runs, so StartMonitoringSoundProcessors does not launch a
        /// second one.
        /// </summary>
        private bool isMonitoringSoundProcessors;

        public event EventHandler<BluetoothStateChangedEventArgs> BluetoothStateChanged;
        public event EventHandler<MonitoredSoundProcessorDetectedEventArgs> MonitoredSoundProcessorDetected;

        public SoundProcessorDetector(IBluetoothLeAdapter bluetoothLeAdapter, string deviceHardwareName = "Unknown")
        {
            this.bluetoothLeAdapter = bluetoothLeAdapter;
            // Read once here. It decides whether scanning runs at all and whether extra paired
            // units get unpaired during detection.
            SoundProcessorsShouldBePairedBeforeDetect = bluetoothLeAdapter.ShouldSoundProcessorsBePairedBeforeDetectOrConnect();
            bluetoothLEManager = (IBluetoothLEManager)bluetoothLeAdapter.CreateInstance();
            DetectedSoundProcessors = new ObservableCollection<IDetectInformation>();
            DetectedUpairedPeripherals = new ObservableCollection<IUnpairedPeripheral>();
            // Power changes are forwarded as BluetoothStateChanged. On switch-off they also cancel
            // detection and clear both lists.
            bluetoothLEManager.PowerStateChanged += HandlePowerStateChanged;
            DeviceHardwareName = deviceHardwareName;
            monitoredSoundProcessorIdentifiers = new List<string>();
        }

        public ObservableCollection<IDetectInformation> DetectedSoundProcessors { get; }

        public ObservableCollection<IUnpairedPeripheral> DetectedUpairedPeripherals { get; }

        public BluetoothState BluetoothState
        {
            get
            {
                Oblalin.SmartApp.LowLevel.Common.BluetoothState state = bluetoothLEManager.State;
                // Every state other than Off is reported as On.
                return state == Oblalin.SmartApp.LowLevel.Common.BluetoothState.Off ? BluetoothState.Off : BluetoothState.On;
            }
        }

        public bool SoundProcessorsShouldBePairedBeforeDetect { get; }

        public string DeviceHardwareName { get; }

        public bool IsDetecting { get; private set; }

        public bool IsMonitoringSoundProcessorIdentifiers
        {
            // True only while the monitoring task is running and at least one identifier is still
            // listed.
            get { return isMonitoringSoundProcessors && monitoredSoundProcessorIdentifiers.Any(); }
        }

        /// <summary>
        /// If a detection loop already runs, no new one is started. Instead a pending cancel is
        /// withdrawn so that loop keeps polling, and both lists are emptied first if a cancel was
        /// pending. Otherwise both lists are emptied, a manager is created if Dispose removed it,
        /// and a new loop starts. The method returns without waiting for any result.
        /// </summary>
        public void DetectAsync(IList<string> knownSoundProcessorIdentifiers, IList<string> excludedSoundProcessorIdentifiers)
        {
            if (IsDetecting)
            {
                if (detectCancellationIsPending)
                {
                    DetectedSoundProcessors.Clear();
                    DetectedUpairedPeripherals.Clear();
                }

                detectCancellationIsPending = false;
            }
            else
            {
                DetectedSoundProcessors.Clear();
                DetectedUpairedPeripherals.Clear();

                if (bluetoothLEManager == null)
                {
                    bluetoothLEManager =(IBluetoothLEManager)bluetoothLeAdapter.CreateInstance();
                }

                DetectPairedSoundProcessorsAsync(knownSoundProcessorIdentifiers, excludedSoundProcessorIdentifiers);
            }
        }
        /// <summary>
        /// Scanning only starts while no paired unit has been detected and pairing is not required
        /// beforehand; see DetectUnpairedPeripheralsAsync.
        /// </summary>
        public void StartScanningAsync()
        {
            DetectUnpairedPeripheralsAsync();
        }

        /// <summary>
        /// Scanning stops at once in both cases. The pending flag is set only when a detection loop
        /// runs, and the loop notices it on its next pass, up to one poll interval later.
        /// </summary>
        public void DetectAsyncCancel()
        {
            if (!IsDetecting)
            {
                StopScaning();
            }
            else
            {
                StopScaning();

                detectCancellationIsPending = true;
            }
        }

        /// <summary>
        /// All counts every paired peripheral offering GN_SERVICE; the Available variant below
        /// counts only those the manager reports as available.
        /// </summary>
        public int GetNumberOfPairedSoundProcessors()
        {
            return GetNumberOfPairedSoundProcessors(PeripheralAccessState.All);
        }

        public int GetNumberOfPairedAndAvailableSoundProcessors()
        {
            return GetNumberOfPairedSoundProcessors(PeripheralAccessState.Available);
        }

        /// <summary>
        /// Empties both lists, then unpairs every paired GN_SERVICE peripheral. A failure on one
        /// peripheral is swallowed so the rest are still tried.
        /// </summary>
        public void UnPairAllSoundProcessors()
        {
            DetectedUpairedPeripherals.Clear();
            DetectedSoundProcessors.Clear();
            IList<IPeripheral> peripherals = bluetoothLEManager.GetPairedPeripherals(ServiceConstants.GN_SERVICE, PeripheralAccessState.All);
            foreach (IPeripheral peripheral in peripherals)
            {
                try
                {
                    peripheral.UnPair();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Duplicates are ignored. The first identifier added starts the monitoring loop, and later
        /// ones are picked up by the loop already running.
        /// </summary>
        public void StartMonitoringSoundProcessor(string soundProcessorIdentifier)
        {
            if (!monitoredSoundProcessorIdentifiers.Contains(soundProcessorIdentifier))
            {
                monitoredSoundProcessorIdentifiers.Add(soundProcessorIdentifier);

                StartMonitoringSoundProcessors();
            }
        }

        /// <summary>
        /// Removing the last identifier makes the monitoring loop end after its current pass.
        /// </summary>
        public void StopMonitoringSoundProcessor(string soundProcessorIdentifier)
        {
            monitoredSoundProcessorIdentifiers.Remove(soundProcessorIdentifier);
        }

        /// <summary>
        /// A null or empty identifier returns false without asking the manager.
        /// </summary>
        public bool IsSoundProcessorPaired(string soundProcessorIdentifier)
        {
            if (string.IsNullOrEmpty(soundProcessorIdentifier))
            {
                return false;
            }

            return bluetoothLEManager.IsPeripheralPaired(soundProcessorIdentifier);
        }
        public void Dispose()
        {
            ReleaseAllResourcesAndDisposeBleManager();
        }

        public bool HasInformationAboutPairedState()
        {
            return bluetoothLeAdapter.HasInformationAboutPairedState;
        }

        private void StartMonitoringSoundProcessors()
        {
            if (isMonitoringSoundProcessors)
            {
                return;
            }

            isMonitoringSoundProcessors = true;

            // Each pass raises MonitoredSoundProcessorDetected for every monitored identifier
            // found among the available paired peripherals. A unit that stays available is
            // therefore reported again on every pass, about once a second.
            Task.Run(() =>
            {
                while (monitoredSoundProcessorIdentifiers.Any())
                {
                    if (bluetoothLEManager == null)
                    {
                        bluetoothLEManager = (IBluetoothLEManager)bluetoothLeAdapter.CreateInstance();
                    }

                    IList<IPeripheral> pairedPeripherals = bluetoothLEManager.GetPairedPeripherals(ServiceConstants.GN_SERVICE, PeripheralAccessState.Available);

                    foreach (IPeripheral pairedPeripheral in pairedPeripherals)
                    {
                        if (monitoredSoundProcessorIdentifiers.Contains(pairedPeripheral.Identifier))
                        {
                            // A peripheral whose detect information comes back null is skipped for
                            // this pass.
                            IDetectInformation detectInformation = PeripheralService.GetDetectInformationFromPeripheral(pairedPeripheral);

                            if (detectInformation != null)
                            {
                                RaiseMonitoredSoundProcessorDetectedEvent(detectInformation);
                            }
                        }
                    }

                    ThreadingHelper.Sleep(SLEEP_TIME_BETWEEN_DETECT);
                }

                // Reset only after the list has emptied, so a later StartMonitoringSoundProcessor
                // can start a fresh loop.
                isMonitoringSoundProcessors = false;
            });
        }

        private void DetectUnpairedPeripheralsAsync()
        {
            // Cleared on the caller's thread before the background check, so even a call that ends
            // up not scanning empties the list.
            DetectedUpairedPeripherals.Clear();

            Task.Run(() =>
            {
                // An ongoing scan is left running rather than restarted.
                if (bluetoothLEManager.IsScanning)
                {
                    return;
                }

                if (!DetectedSoundProcessors.Any() && !SoundProcessorsShouldBePairedBeforeDetect)
                {
                    // Detaching before attaching means that restarting a scan does not add a
                    // second subscription of either handler.
                    bluetoothLEManager.PeripheralDiscovered -= PeripheralDiscovered;
                    bluetoothLEManager.PeripheralDiscovered += PeripheralDiscovered;

                    bluetoothLEManager.ScanTimeElapsed -= HandleScanTimeElapsed;
                    bluetoothLEManager.ScanTimeElapsed += HandleScanTimeElapsed;

                    // The scan is given 20 minutes, which is 1,200,000 ms. When that time elapses,
                    // HandleScanTimeElapsed starts another scan unless a cancel is pending.
                    bluetoothLEManager.StartScanning((int)TimeSpan.FromMinutes(20).TotalMilliseconds);
                }
            });
        }

        private void HandleScanTimeElapsed(object sender, System.EventArgs e)
        {
            if (!detectCancellationIsPending)
            {
                DetectUnpairedPeripheralsAsync();
            }
        }

        private void HandlePowerStateChanged(object sender, Oblalin.SmartApp.LowLevel.Common.BluetoothState state)
        {
            if (BluetoothStateChanged != null)
            {
                BluetoothState bluetoothState = state == Oblalin.SmartApp.LowLevel.Common.BluetoothState.Off ? BluetoothState.Off : BluetoothState.On;
                BluetoothStateChanged(this, new BluetoothStateChangedEventArgs(bluetoothState));
            }

            // This branch runs only when the radio is switched off. The pending flag makes the
            // detection loop exit on its next pass.
            if(state == Oblalin.SmartApp.LowLevel.Common.BluetoothState.Off)
            {
                detectCancellationIsPending = true ;
                StopScaning();
                DetectedSoundProcessors.Clear();
                DetectedUpairedPeripherals.Clear();
            }
        }

        /// <summary>
        /// Handled on a worker task. The handler detaches itself while it works and reattaches in
        /// finally, even if the checks throw, so discoveries raised in between are not handled. An
        /// unpaired peripheral whose address is not yet listed is wrapped and added, and it removes
        /// itself from the list when its pairing-mode time elapses. Paired peripherals go through
        /// the same filter as detected paired units.
        /// </summary>
        private void PeripheralDiscovered(object sender, IPeripheral peripheral)
        {
            Task.Run(() =>
            {
                bluetoothLEManager.PeripheralDiscovered -= PeripheralDiscovered;

                try
                {
                    if (!peripheral.IsPaired && !IsAlreadyDetected(peripheral.Address))
                    {
                        var unpairedPeripheral = new UnpairedPeripheral(peripheral);
                        unpairedPeripheral.PairingModeTimeElapsed += HandleUnpairedPeripheralPairingModeTimeElapsed;
                        DetectedUpairedPeripherals.Add(unpairedPeripheral);
                    }
                    else if (peripheral.IsPaired)
                    {
                        // Matched by address against SoundProcessorIdentifier here;
                        // AddDetectedSoundProcessorToDetectedSoundProcessorList then checks again
                        // against Identifier.
                        if (DetectedSoundProcessors.All(s => s.SoundProcessorIdentifier != peripheral.Address))
                        {
                            AddDetectedSoundProcessorToDetectedSoundProcessorList(peripheral);
                        }
                    }
                }
                finally
                {
                    bluetoothLEManager.PeripheralDiscovered += PeripheralDiscovered;
                }
            });
        }

        private bool IsAlreadyDetected(string address)
        {
            // Removes the first null entry, if there is one, before comparing addresses. The null
            // check in the lambda covers any further nulls.
            DetectedUpairedPeripherals.Remove(null);

            return DetectedUpairedPeripherals.Any(detectedUpairedPeripheral => detectedUpairedPeripheral != null && detectedUpairedPeripheral.Address == address);
        }

        private void HandleUnpairedPeripheralPairingModeTimeElapsed(object sender, EventArgs eventArgs)
        {
            // A sender of any other type makes the cast throw. Detaching first keeps a later
            // elapse from reaching this handler for a peripheral that has already been removed.
            IUnpairedPeripheral peripheral = (IUnpairedPeripheral)sender;
            peripheral.PairingModeTimeElapsed -= HandleUnpairedPeripheralPairingModeTimeElapsed;
            DetectedUpairedPeripherals.Remove(peripheral);
        }

        /// <summary>
        /// An available paired peripheral is skipped if its identifier equals a non-empty entry of
        /// the excluded list; null and empty entries exclude nothing.
        /// </summary>
        private void AddAllPairedSoundProcessorsToDetectedSoundProcessorList(IList<string> excludedSoundProcessorIdentifiers)
        {
            IList<IPeripheral> pairedPeripherals = bluetoothLEManager.GetPairedPeripherals(ServiceConstants.GN_SERVICE, PeripheralAccessState.Available);
            foreach (IPeripheral pairedSoundProcessor in pairedPeripherals)
            {
                bool isPairedSoundProcessorToBeExcluded = excludedSoundProcessorIdentifiers.Any(soundProcessorIdentifier => string.IsNullOrEmpty(soundProcessorIdentifier) == false &&
                                                                                                                           soundProcessorIdentifier == pairedSoundProcessor.Identifier);

                if (isPairedSoundProcessorToBeExcluded == false)
                {
                    AddDetectedSoundProcessorToDetectedSoundProcessorList(pairedSoundProcessor);
                }
            }
        }

        private void AddDetectedSoundProcessorToDetectedSoundProcessorList(IPeripheral detectedSoundProcessor)
        {
            bool hasBeenDetected = DetectedSoundProcessors.Any(peripheral => peripheral.SoundProcessorIdentifier == detectedSoundProcessor.Identifier);
            if (hasBeenDetected)
            {
                return;
            }

            IDetectInformation detectInformation = PeripheralService.GetDetectInformationFromPeripheral(detectedSoundProcessor);
            // Only units not in use and reporting manufacturer "Callano" are listed. A null
            // detect result is skipped.
            if (detectInformation != null && detectedSoundProcessor.State == PeripheralState.Disconnected && detectInformation.ManufacturerName == ISoundProcessors.Constants.CALLANO)
            {
                AddDetectionInfoToDetectedSoundProcessorList(detectInformation);
            }
        }
        /// <summary>
        /// Deduplicates by serial number, so two peripherals with different identifiers but the
        /// same serial yield one entry.
        /// </summary>
        private void AddDetectionInfoToDetectedSoundProcessorList(IDetectInformation detectInformation)
        {
            if (DetectedSoundProcessors.All(soundProcessor => soundProcessor.SoundProcessorSerialNumber != detectInformation.SoundProcessorSerialNumber))
            {
                DetectedSoundProcessors.Add(detectInformation);
            }
        }

        /// <summary>
        /// Stops scanning before disposing. The null check makes a second Dispose do nothing.
        /// </summary>
        private void ReleaseAllResourcesAndDisposeBleManager()
        {
            if (bluetoothLEManager != null)
            {
                StopScaning();
                bluetoothLEManager.Dispose();
                bluetoothLEManager = null;
            }
        }

        private void StopScaning()
        {
            // After Dispose there is no manager, and so no scan to stop.
            if (bluetoothLEManager == null)
            {
                return;
            }

            // With both handlers detached, no elapsed or discovery event from this manager reaches
            // this class until they are attached again.
            bluetoothLEManager.ScanTimeElapsed -= HandleScanTimeElapsed;
            bluetoothLEManager.PeripheralDiscovered -= PeripheralDiscovered;
            bluetoothLEManager.StopScanning();
        }

        private int GetNumberOfPairedSoundProcessors(PeripheralAccessState state)
        {
            return bluetoothLEManager.GetNumberOfPairedPeripherals(ServiceConstants.GN_SERVICE, state);
        }

        /// <summary>
        /// Clears the pending flag and marks detection as running under the static lock, then polls
        /// on a pool task. IsDetecting returns to false in finally, including when a pass throws.
        /// </summary>
        private void DetectPairedSoundProcessorsAsync(IList<string> knownSoundProcessorIdentifiers, IList<string> excludedSoundProcessorIdentifiers)
        {
            lock (detectionLock)
            {   
                detectCancellationIsPending = false;
                // Set before the task starts, so a second call or a cancel that comes at once
                // finds the detection running.
                IsDetecting = true;

                Task.Run(async () =>
                {
                    try
                    {
                        // The loop runs while the list is empty or no cancel is pending, so a
                        // pending cancel ends it in both cases. With an empty list the check below
                        // ends it, and that check also stops scanning and clears the flag. With a
                        // non-empty list the condition itself ends it, leaving the flag set.
                        while (DetectedSoundProcessors.Count <= 0 || !detectCancellationIsPending)
                        {
                            if (detectCancellationIsPending)
                            {
                                StopScaning();
                                detectCancellationIsPending = false;
                                return;
                            }
                            
                            if (bluetoothLEManager == null)
                            {
                                bluetoothLEManager =(IBluetoothLEManager)bluetoothLeAdapter.CreateInstance();
                            }

                            IsDetecting = true;
                            int numberOfPairedSoundProcessors = bluetoothLEManager.GetNumberOfPairedPeripherals(ServiceConstants.GN_SERVICE, PeripheralAccessState.Available);
                            // When no paired unit is available at all, the list is emptied. A
                            // single unit that vanishes while others remain stays listed.
                            if (numberOfPairedSoundProcessors == 0)
                            {
                                DetectedSoundProcessors.Clear();
                            }
                            else if (numberOfPairedSoundProcessors > 2 && !SoundProcessorsShouldBePairedBeforeDetect)
                            {
                                IList<IPeripheral> pairedPeripherals = bluetoothLEManager.GetPairedPeripherals(ServiceConstants.GN_SERVICE, PeripheralAccessState.Available);
                                foreach (IPeripheral pairedPeripheral in pairedPeripherals)
                                {
                                    if (!knownSoundProcessorIdentifiers.Contains(pairedPeripheral.Identifier))
                                    {
                                        pairedPeripheral.UnPair();
                                    }
                                }
                            }

                            AddAllPairedSoundProcessorsToDetectedSoundProcessorList(excludedSoundProcessorIdentifiers);

                            // The awaited delay frees the pool thread between passes, unlike the
                            // blocking sleep in the monitoring loop.
                            await Task.Delay(SLEEP_TIME_BETWEEN_DETECT);
                        }
                    }
                    finally
                    {
                        IsDetecting = false;
                    }
                });
            }
        }

        private void RaiseMonitoredSoundProcessorDetectedEvent(IDetectInformation detectInformation)
        {
            if (MonitoredSoundProcessorDetected != null)
            {
                MonitoredSoundProcessorDetected(this, new MonitoredSoundProcessorDetectedEventArgs(detectInformation));
            }
        }
    }
}
