/*
 * Wraps the asynchronous connect, discover and disconnect calls of an IPeripheral in blocking
 * helpers. Each helper registers a handler on the matching event, starts the operation, and blocks
 * on a ManualResetEvent until the event fires or a timeout passes.
 * GetDetectInformationFromPeripheral chains these helpers in a fixed order: connect, discover
 * services, check for the GN_SERVICE uuid, then discover the characteristics of the
 * device-information and sound-processor services. It then reads their values into a
 * DetectInformation. Each step gets at most one retry, and most failures disconnect and yield null
 * rather than throwing. GetStateFromPeripheralState maps the peripheral state onto the State enum.
 */
using System;
using System.Linq;
using System.Threading;
using Oblalin.SmartApp.LowLevel.Common;
using AlveTro.ISoundProcessors;
using Audiology.General;

namespace AlveTro.SoundProcessors
{
    /// <summary>
    /// Peripheral-Service zur Unterstützung der Verarbeitung von IPeripheral.
    /// </summary>
    internal static class PeripheralService
    {
        /// <summary>
        /// Akviert die Verbindung zu einem IPeripheral und wartet auf das dazugehörige Event.
        /// </summary>
        /// <param name="peripheral"></param>
        /// <param name="waitForEventInMs"></param>
        /// <returns></returns>
        public static bool ConnectToPeripheralAndWaitForConnectedEvent(IPeripheral peripheral,
            int waitForEventInMs = ISoundProcessors.Constants.PERIPHERAL_EVENTS_WAITING_TIME)
        {
            // The event starts unset and only the Connected handler below sets it, so WaitOne
            // returns true when Connected fires within waitForEventInMs and false on timeout.
            var connectedManualResetEvent = new ManualResetEvent(false);

            // The handler is attached before ConnectAsync is started, so a Connected event raised
            // during or right after that call still sets the event.
            peripheral.Connected += (sender, e) => connectedManualResetEvent.Set();

            // ConnectAsync is not awaited; the result of this method comes only from the event
            // wait on the next line.
            peripheral.ConnectAsync();

            return connectedManualResetEvent.WaitOne(waitForEventInMs);
        }

        /// <summary>
        /// Holt die Discovered Services und wartet auf das dazugehörige Event.
        /// </summary>
        /// <param name="peripheral"></param>
        /// <param name="waitForEventInMs"></param>
        /// <returns></returns>
        public static IService[] GetDiscoveredServicesAndWaitForDiscoveredServiceEvent(
            IPeripheral peripheral,
            int waitForEventInMs = ISoundProcessors.Constants.PERIPHERAL_EVENTS_WAITING_TIME)
        {
            // Each call waits on its own event and removes its handler after the wait, so
            // repeated calls do not stack handlers and callers do not signal each other.
            var discoveredServicesManualResetEvent = new ManualResetEvent(false);
            // Keeping the lambda in a variable lets the same delegate instance be removed again
            // after the wait.
            EventHandler servicesDiscoveredHandler = (sender, e) => discoveredServicesManualResetEvent.Set();
            peripheral.ServicesDiscovered += servicesDiscoveredHandler;

            // Discovery starts only after the handler is registered, so an early
            // ServicesDiscovered event is not lost.
            peripheral.DiscoverServicesAsync();

            // The wait here is a fixed 15000 ms, and discovered is false on timeout.
            var discovered = discoveredServicesManualResetEvent.WaitOne(15000);
            peripheral.ServicesDiscovered -= servicesDiscoveredHandler;
            // A null or empty Services list counts as failure just like a timeout, so the caller
            // sees null in both cases and can retry. On success the services are copied into a new
            // array.
            if (discovered && peripheral.Services != null &&
                peripheral.Services.Any())
                return peripheral.Services.ToArray();

            return null;
        }


        /// <summary>
        /// Deaktiviert die Verbindung zu einem IPeripheral und wartet auf das dazugehörige Event.
        /// </summary>
        /// <param name="peripheral"></param>
        /// <param name="waitForEventInMs"></param>
        /// <param name="force"></param>
        public static void DisconnectFromPeripheralAndWaitForDisconnectedEvent(IPeripheral peripheral,
            int waitForEventInMs = ISoundProcessors.Constants.PERIPHERAL_EVENTS_WAITING_TIME, bool force = false)
        {
            // Same pattern as the connect helper: a fresh event per call, set by a Disconnected
            // handler that is attached before the disconnect starts.
            var disconnectedManualResetEvent = new ManualResetEvent(false);

            peripheral.Disconnected += (sender, e) => disconnectedManualResetEvent.Set();

            // force is passed through unchanged as the second argument.
            peripheral.DisconnectAsync(false, force);

            // The WaitOne result is discarded, so the method returns the same way whether
            // Disconnected arrived or the wait timed out, and callers cannot tell the two apart.
            disconnectedManualResetEvent.WaitOne(waitForEventInMs);
        }

        /// <summary>
        /// Holt die Discoved Characteristics und wartet auf das dazugehörige Event.
        /// </summary>
        /// <param name="service"></param>
        /// <param name="waitForEventInMs"></param>
        /// <returns></returns>
        public static ICharacteristic[] GetDiscoveredCharacteristicsAndWaitForDiscoveredCharacteristicsEvent(
            IService service,
            int waitForEventInMs = ISoundProcessors.Constants.PERIPHERAL_EVENTS_WAITING_TIME)
        {
            // A null service gives null straight away, which the caller treats exactly like a
            // timed-out discovery and handles with its retry.
            if (service == null)
                return null;

            var discoveredCharacteristicsManualResetEvent = new ManualResetEvent(false);

            service.CharacteristicsDiscovered += (sender, e) =>
                discoveredCharacteristicsManualResetEvent.Set();
            
            // Discovery is started after the handler is attached, so a quick
            // CharacteristicsDiscovered event still sets the event.
            service.DiscoverCharacteristics();

            // Characteristics are returned only when the event was signaled in time; a timeout
            // returns null.
            if (discoveredCharacteristicsManualResetEvent.WaitOne(waitForEventInMs))
                return service.Characteristics.ToArray();

            return null;
        }

        /// <summary>
        /// Wertet das DeviceInformation-Service und das firmenspezifische-SoundProcessor-Service aus,
        /// um alle benötigten Informationen für einen IDetectInformation-Objekt zu sammeln.
        /// </summary>
        /// <param name="deviceInformationCharacteristics"></param>
        /// <param name="oblalinSoundProcessorCharacteristics"></param>
        /// <param name="gapServiceCharacteristics"></param>
        /// <param name="peripheral"></param>
        /// <param name="isPaired"></param>
        /// <returns></returns>
        public static IDetectInformation GetDetectInformationFromDeviceInformationCharacteristics(
            ICharacteristic[] deviceInformationCharacteristics,
            ICharacteristic[] oblalinSoundProcessorCharacteristics,
            ICharacteristic[] gapServiceCharacteristics, IPeripheral peripheral, bool isPaired)
        {
            try
            {
                // Reads need a live connection, so any state other than Connected returns null
                // before any characteristic is touched.
                if (peripheral.State != PeripheralState.Connected)
                return null;

                // Each device-information characteristic is looked up by key, and a lookup that
                // yields null becomes the UNKNOWN constant in the reads below, so an absent field
                // does not stop detection.
                var manufacturerCharacteristic =
                deviceInformationCharacteristics.GetCharacteristicByKey(CharacteristicConstants.MANUFACTURER_NAME);

                var modelNumberCharacteristic =
                deviceInformationCharacteristics.GetCharacteristicByKey(CharacteristicConstants.SOUND_PROCESSOR_MODEL);

                var serialNumberCharacteristic =
                deviceInformationCharacteristics.GetCharacteristicByKey(CharacteristicConstants.SOUND_PROCESSOR_SERIAL_NUMBER);

                var firmwareRevisionCharacteristic =
                deviceInformationCharacteristics.GetCharacteristicByKey(CharacteristicConstants.SOUND_PROCESSOR_FW_REVISION);

                var hardwareRevisionCharacteristic =
                deviceInformationCharacteristics.GetCharacteristicByKey(CharacteristicConstants.SOUND_PROCESSOR_HW_REVISION);

                var manufacturerName = manufacturerCharacteristic != null
                ? manufacturerCharacteristic.ReadStringValue(true)
                : ISoundProcessors.Constants.UNKNOWN;

                var modelName = modelNumberCharacteristic != null
                ? modelNumberCharacteristic.ReadStringValue(true)
                : ISoundProcessors.Constants.UNKNOWN;

                var serialNumber = serialNumberCharacteristic != null
                ? serialNumberCharacteristic.ReadStringValue(true)
                : ISoundProcessors.Constants.UNKNOWN;

                var firmwareRevision = firmwareRevisionCharacteristic != null
                ? firmwareRevisionCharacteristic.ReadStringValue(true)
                : ISoundProcessors.Constants.UNKNOWN;

                var hardwareRevision = hardwareRevisionCharacteristic != null
                ? hardwareRevisionCharacteristic.ReadStringValue(true)
                : ISoundProcessors.Constants.UNKNOWN;

                // These defaults (empty strings and Side.Unknown) stay as they are when the
                // matching characteristic array is null.
                var deviceName = "";

                var ownId = "";

                var otherId = "";

                var side = Side.Unknown;

                // Unlike the device-information reads, these three are read without null checks.
                // Any exception thrown here ends in the catch blocks below, and the whole method
                // then returns null.
                if (oblalinSoundProcessorCharacteristics != null)
                {
                var sideCharacteristic = oblalinSoundProcessorCharacteristics.GetCharacteristicByKey(
                    CharacteristicConstants.SOUND_PROCESSOR_SIDE);

                var ownIdCharacteristic =
                    oblalinSoundProcessorCharacteristics.GetCharacteristicByKey(
                    CharacteristicConstants.OWN_ID);

                var otherIdCharacteristic =
                    oblalinSoundProcessorCharacteristics.GetCharacteristicByKey(
                    CharacteristicConstants.OTHER_ID);

                side = sideCharacteristic.ReadIntValue(true).ConvertToSide();
                ownId = ownIdCharacteristic.ReadStringValue(true);
                otherId = otherIdCharacteristic.ReadStringValue(true);
                }

                // GetDetectInformationFromPeripheral passes null here, so on that path deviceName
                // stays an empty string.
                if (gapServiceCharacteristics != null)
                deviceName = gapServiceCharacteristics.GetCharacteristicByKey(CharacteristicConstants.DEVICE_NAME)
                .ReadStringValue(true);

                return new DetectInformation(manufacturerName, modelName, serialNumber, firmwareRevision,
                hardwareRevision, side, ownId, otherId, deviceName, isPaired, peripheral,
                peripheral.Identifier);
            }
            catch (CouldNotReadCharacteristicValueException)
            {
                // Lesevorgang fehlgeschlagen.
                return null;
            }
            catch
            {
                // Every other exception is swallowed as well, so a caller sees null for any
                // failure and no exception from this method.
                return null;
            }
        }

        /// <summary>
        /// Holt die Services vom IPeripheral und baut ein IDetectInformation-Objekt zusammen.
        /// </summary>
        /// <param name="peripheral"></param>
        /// <returns></returns>
        public static IDetectInformation GetDetectInformationFromPeripheral(IPeripheral peripheral)
        {
            var waitHandler = new ManualResetEventSlim(true);

            // Verbindung aufbauen.
            var tryCounter = 0;
            // tryCounter++ < 1 holds only on the first check (0 < 1, after which the counter is
            // 1). An already connected peripheral therefore skips the loop, and any other
            // peripheral gets at most one connect attempt.
            while (peripheral.State != PeripheralState.Connected && tryCounter++ < 1)
            {
                waitHandler.Wait(100);
                ConnectToPeripheralAndWaitForConnectedEvent(peripheral, ISoundProcessors.Constants.PERIPHERAL_EVENTS_WAITING_TIME);
            }

            // If the peripheral is still not connected after that attempt, it is disconnected and
            // null is returned.
            if (peripheral.State != PeripheralState.Connected)
            {
                DisconnectFromPeripheralAndWaitForDisconnectedEvent(peripheral, ISoundProcessors.Constants.PERIPHERAL_EVENTS_WAITING_TIME);
                return null;
            }           

            // Suche nach den Services.
            tryCounter = 0;
            // Service discovery runs once here and at most once more in the loop below.
            var services = GetDiscoveredServicesAndWaitForDiscoveredServiceEvent(peripheral, ISoundProcessors.Constants.PERIPHERAL_EVENTS_WAITING_TIME);
            // The retry runs only while the link is still Connected. Trace: the first check is 0 <
            // 1 and the counter becomes 1, Wait gets 100 * (1 + 1) = 200, and discovery runs
            // again; the next check, 1 < 1, ends the loop.
            while (services == null && tryCounter++ < 1 &&
                peripheral.State == PeripheralState.Connected)
            {
                waitHandler.Wait(100 * (tryCounter + 1));
                services = GetDiscoveredServicesAndWaitForDiscoveredServiceEvent(peripheral, ISoundProcessors.Constants.PERIPHERAL_EVENTS_WAITING_TIME);
            }

            if (services == null)
            {
                DisconnectFromPeripheralAndWaitForDisconnectedEvent(peripheral, ISoundProcessors.Constants.PERIPHERAL_EVENTS_WAITING_TIME);
                return null;
            }

            // A service list without the GN_SERVICE uuid is rejected: the peripheral is
            // disconnected and nothing is reported for it.
            if (services.GetServiceByUuid(ServiceConstants.GN_SERVICE) == null)
            {
                DisconnectFromPeripheralAndWaitForDisconnectedEvent(peripheral, ISoundProcessors.Constants.PERIPHERAL_EVENTS_WAITING_TIME);
                return null;
            }

            // If either lookup yields null, the characteristic helper returns null for it, so the
            // retry and failure handling below also cover a missing service.
            var deviceInformationService = services.GetDeviceInformationService();

            var oblalinSoundProcessorService = services.GetOblalinSoundProcessorService();

            // Suche nach den Characteristics.
            tryCounter = 0;
            var deviceInformationCharacteristics =
                GetDiscoveredCharacteristicsAndWaitForDiscoveredCharacteristicsEvent(
                    deviceInformationService, ISoundProcessors.Constants.PERIPHERAL_EVENTS_WAITING_TIME);

            // Same single retry as for services, again with 200 passed to Wait and guarded by the
            // Connected state.
            while (deviceInformationCharacteristics == null && tryCounter++ < 1 &&
                peripheral.State == PeripheralState.Connected)
            {
                waitHandler.Wait(100 * (tryCounter + 1));

                deviceInformationCharacteristics =
                    GetDiscoveredCharacteristicsAndWaitForDiscoveredCharacteristicsEvent(
                        deviceInformationService, ISoundProcessors.Constants.PERIPHERAL_EVENTS_WAITING_TIME);
            }

            if (deviceInformationCharacteristics == null)
            {
                DisconnectFromPeripheralAndWaitForDisconnectedEvent(peripheral, ISoundProcessors.Constants.PERIPHERAL_EVENTS_WAITING_TIME);
                return null;
            }

            tryCounter = 0;
            var oblalinSoundProcessorCharacteristics =
                GetDiscoveredCharacteristicsAndWaitForDiscoveredCharacteristicsEvent(
                oblalinSoundProcessorService, ISoundProcessors.Constants.PERIPHERAL_EVENTS_WAITING_TIME);

            // One retry here as well; the first check sets the counter to 1, and 200 is passed to
            // Wait before the second discovery.
            while (oblalinSoundProcessorCharacteristics == null && tryCounter++ < 1)
            {
                waitHandler.Wait(100 * (tryCounter + 1));
                oblalinSoundProcessorCharacteristics =
                    GetDiscoveredCharacteristicsAndWaitForDiscoveredCharacteristicsEvent(
                    oblalinSoundProcessorService, ISoundProcessors.Constants.PERIPHERAL_EVENTS_WAITING_TIME);
            }

            if (oblalinSoundProcessorCharacteristics == null)
                return null;

            // No GAP characteristics are fetched on this path, so null is passed and the device
            // name stays empty. The paired flag is taken from the peripheral itself.
            return GetDetectInformationFromDeviceInformationCharacteristics(
                                deviceInformationCharacteristics,
                                oblalinSoundProcessorCharacteristics,
                                null, peripheral, peripheral.IsPaired);
        }

        /// <summary>
        /// Konvertiert den Wert von IPeripheralState in State.
        /// </summary>
        /// <param name="peripheralState"></param>
        /// <returns></returns>
        public static State GetStateFromPeripheralState(
            PeripheralState peripheralState)
        {
            // Only Connected and Connecting keep their meaning; every other PeripheralState value
            // maps to State.Disconnected.
            switch (peripheralState)
            {
                case PeripheralState.Connected:
                    return State.Connected;
                case PeripheralState.Connecting:
                    return State.Connecting;
                default:
                    return State.Disconnected;
            }
        }
    }
}
