using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace AlveTro.ISoundProcessors
{
    /// <summary>
    /// Provides sound processor detection and Bluetooth status monitorong.
    /// </summary>
    public interface ISoundProcessorDetector
    {
        event EventHandler<BluetoothStateChangedEventArgs> BluetoothStateChanged;
        /// <summary>
        /// Raised only for identifiers passed to StartMonitoringSoundProcessor.
        /// </summary>
        event EventHandler<MonitoredSoundProcessorDetectedEventArgs> MonitoredSoundProcessorDetected;

        /// <summary>
        /// These are observable collections, so UI bindings see adds and removes as they happen.
        /// </summary>
        ObservableCollection<IDetectInformation> DetectedSoundProcessors { get; }

        /// <summary>
        /// On iOS pairing is handled by the operating system, so this list is mainly used on
        /// Android.
        /// </summary>
        ObservableCollection<IUnpairedPeripheral> DetectedUpairedPeripherals { get; }

        bool SoundProcessorsShouldBePairedBeforeDetect { get; }

        string DeviceHardwareName { get; }

        bool IsDetecting { get; }

        bool IsMonitoringSoundProcessorIdentifiers { get; }

        BluetoothState BluetoothState { get; }

        /// <summary>
        /// Starts scanning of advertising sound processors.
        /// </summary>
        /// <param name="knownSoundProcessorIdentifiers">Identifiers of sound processors to be detected. If the list is null or empty all the found sound processors are detected.</param>
        /// <param name="excludedSoundProcessorIdentifiers">Identifiers of sound processors to be excluded from detected sound processors.</param>
        void DetectAsync(IList<string> knownSoundProcessorIdentifiers, IList<string> excludedSoundProcessorIdentifiers);

        /// <summary>
        /// Unlike DetectAsync, this takes no identifier filters.
        /// </summary>
        void StartScanningAsync();

        /// <summary>
        /// Stops a scan started by DetectAsync or StartScanningAsync.
        /// </summary>
        void DetectAsyncCancel();

        /// <summary>
        /// Gets the number of already connected sound processors (has practical sense only for Android, because iOS implements pairing via OS).
        /// </summary>
        int GetNumberOfPairedSoundProcessors();

        /// <summary>
        /// Counts only paired processors that are also currently reachable.
        /// </summary>
        int GetNumberOfPairedAndAvailableSoundProcessors();

        void UnPairAllSoundProcessors();

        /// <summary>
        /// Makes the given sound processor available for connection.
        /// </summary>
        void StartMonitoringSoundProcessor(string soundProcessorIdentifier);

        /// <summary>
        /// After this call, the processor no longer raises MonitoredSoundProcessorDetected.
        /// </summary>
        void StopMonitoringSoundProcessor(string soundProcessorIdentifier);

        bool IsSoundProcessorPaired(string soundProcessorIdentifier);

        /// <summary>
        /// Dispose is declared directly rather than through IDisposable, so using statements do not
        /// apply.
        /// </summary>
        void Dispose();

        bool HasInformationAboutPairedState();
    }
}
