/*
 * Wraps a low-level IPeripheral that is not yet paired, exposing its name, address and state,
 * reading its detect information over a connection, and pairing it. The constructor subscribes to
 * three peripheral events, forwarding connect and disconnect as ConnectedChanged and the
 * pairing-mode timeout as PairingModeTimeElapsed. Reading detect information connects, discovers
 * the services, then discovers the characteristics of three of them in turn, retrying each step
 * and disconnecting and returning null on any failure. Pair reads that information first and stops
 * forwarding the timeout before asking the peripheral to pair.
 */
using System;
using System.Linq;
using System.Threading;
using Oblalin.SmartApp.LowLevel.Common;
using AlveTro.ISoundProcessors;

namespace AlveTro.SoundProcessors
{
  public class UnpairedPeripheral : IUnpairedPeripheral
  {
    /// <summary>
    /// One counter is shared by all four discovery loops, so this is the total retry budget, not a
    /// per-step one. If service discovery needs two retries, i is 2 and one retry remains for the
    /// characteristic steps.
    /// </summary>
    private const int NUMBER_OF_RETRIES_WHEN_DISCOVERING_SERVICES_AND_CHARACTERISTICS = 3;
    /// <summary>
    /// Retry waits grow as this value times (i + 1): 200, 300 and 400 ms for i of 1, 2 and 3; the
    /// GAP loop waits a flat 100 ms.
    /// </summary>
    private const int SLEEP_TIME_BETWEEN_READING_DETECT_INFO_IN_MS = 100;
    private const int PAIRING_DELAY_IN_MS = 5000;
    /// <summary>
    /// If pairing fails and the firmware version read beforehand contains this text, the more
    /// specific old-firmware exception is thrown.
    /// </summary>
    private const string SP_FIRMWARE_NOT_SUPPORTING_SAMSUNG_8_AND_ABOVE = "P5443";

    private readonly IPeripheral peripheral;

    internal UnpairedPeripheral(IPeripheral peripheral)
    {
      this.peripheral = peripheral;
      // Only this subscription is ever removed, in Pair; the connect and disconnect handlers stay
      // attached.
      this.peripheral.PairingModeTimeElapsed += HandlePairingModeTimeElapsed;
      this.peripheral.Connected += HandlePeripheralConnected;
      this.peripheral.Disconnected += HandlePeripheralDisconnected;
    }

    public string Name
    {
      get { return peripheral.Name; }
    }

    public string Address
    {
      get { return peripheral.Address; }
    }

    public State State
    {
      // Mapped from the peripheral's live state on every read, so it changes as the link comes and
      // goes.
      get { return PeripheralService.GetStateFromPeripheralState(peripheral.State); }
    }

    public IDetectInformation GetDetectInformation()
    {
      return GetDetectedInformationOfTheNonPairedPeripheral();
    }

    public void Pair(Boolean setPairingConfirmation)
    {
      // An already paired peripheral returns at once without connecting or reading anything.
      if (peripheral.IsPaired == false)
      {
        IDetectInformation detectedInformation = null;
        try
        {
          detectedInformation = GetDetectedInformationOfTheNonPairedPeripheral();
          if (detectedInformation == null)
          {
            throw new PairingFailedException("Was not able to pair to the peripheral.");
          }
          // After this, no pairing-mode timeout is forwarded again, even if the pairing call that
          // follows fails.
          peripheral.PairingModeTimeElapsed -= HandlePairingModeTimeElapsed;
          peripheral.Pair(setPairingConfirmation);
          ThreadingHelper.Sleep(PAIRING_DELAY_IN_MS);
        }
        catch (CouldNotPairPeripheralException e)
        {
          // The firmware check applies only when detect information was read before the exception
          // was thrown.
          if (detectedInformation != null &&
              detectedInformation.SoundProcessorFirmwareVersion.Contains(SP_FIRMWARE_NOT_SUPPORTING_SAMSUNG_8_AND_ABOVE))
          {
            throw new PairingFailedExceptionDueToOldFirmware(
              "Was not able to pair to the peripheral. Old firmware detected.", e);
          }
          throw new PairingFailedException("Was not able to pair to the peripheral.", e);
        }
      }
    }

    public void Connect()
    {
      // Does nothing when already connected; otherwise waits for the connected event and checks
      // the state again, throwing if it is still not connected.
      if (peripheral.State != PeripheralState.Connected)
      {
        PeripheralService.ConnectToPeripheralAndWaitForConnectedEvent(peripheral);
        if (peripheral.State != PeripheralState.Connected)
        {
          throw new CouldNotConnectToPeripheralException();
        }
      }
    }

    public void Disconnect(Boolean force = false)
    {
      // With force set, a disconnect is requested even when the peripheral is not reported as
      // connected.
      if (peripheral.State == PeripheralState.Connected || force)
      {
        PeripheralService.DisconnectFromPeripheralAndWaitForDisconnectedEvent(peripheral, force: force);
      }
    }

    private IDetectInformation GetDetectedInformationOfTheNonPairedPeripheral()
    {
      try
      {
        Connect();
      }
      catch
      {
        // Any exception from Connect ends here; without force this Disconnect acts only if the
        // state reads Connected.
        Disconnect();
        return null;
      }
      // The event is never set, so each Wait below just pauses for its timeout.
      var manualResetEventSlim = new ManualResetEventSlim();
      IService[] services = PeripheralService.GetDiscoveredServicesAndWaitForDiscoveredServiceEvent(peripheral);
      var i = 0;
      // The State check stops retrying once the link drops; the null result then leads to a
      // disconnect and a null return.
      while (services == null && i++ < NUMBER_OF_RETRIES_WHEN_DISCOVERING_SERVICES_AND_CHARACTERISTICS && State == State.Connected)
      {
        manualResetEventSlim.Wait(SLEEP_TIME_BETWEEN_READING_DETECT_INFO_IN_MS*(i + 1));
        services = PeripheralService.GetDiscoveredServicesAndWaitForDiscoveredServiceEvent(peripheral);
      }
      if (services == null)
      {
        Disconnect();
        return null;
      }
      // Characteristics of the device information, sound processor and GAP services must all be
      // found, or the method disconnects and returns null.
      IService deviceInformationService = services.GetDeviceInformationService();
      ICharacteristic[] deviceInformationCharacteristics =
        PeripheralService.GetDiscoveredCharacteristicsAndWaitForDiscoveredCharacteristicsEvent(deviceInformationService);
      while (deviceInformationCharacteristics == null && i++ < NUMBER_OF_RETRIES_WHEN_DISCOVERING_SERVICES_AND_CHARACTERISTICS && State == State.Connected)
      {
        manualResetEventSlim.Wait(SLEEP_TIME_BETWEEN_READING_DETECT_INFO_IN_MS*(i + 1));
        deviceInformationCharacteristics =
          PeripheralService.GetDiscoveredCharacteristicsAndWaitForDiscoveredCharacteristicsEvent(
            deviceInformationService);
      }
      if (deviceInformationCharacteristics == null)
      {
        Disconnect();
        return null;
      }
      IService oblalinSoundProcessorService = services.GetOblalinSoundProcessorService();
      ICharacteristic[] oblalinSoundProcessorCharacteristics =
        PeripheralService.GetDiscoveredCharacteristicsAndWaitForDiscoveredCharacteristicsEvent(oblalinSoundProcessorService);
      while (oblalinSoundProcessorCharacteristics == null && i++ < NUMBER_OF_RETRIES_WHEN_DISCOVERING_SERVICES_AND_CHARACTERISTICS && State == State.Connected)
      {
        manualResetEventSlim.Wait(SLEEP_TIME_BETWEEN_READING_DETECT_INFO_IN_MS*(i + 1));
        oblalinSoundProcessorCharacteristics =
          PeripheralService.GetDiscoveredCharacteristicsAndWaitForDiscoveredCharacteristicsEvent(oblalinSoundProcessorService);
      }
      if (oblalinSoundProcessorCharacteristics == null)
      {
        Disconnect();
        return null;
      }
      IService gapService = services.GetGapService();
      ICharacteristic[] gapInformationCharacteristics =
        PeripheralService.GetDiscoveredCharacteristicsAndWaitForDiscoveredCharacteristicsEvent(gapService);
      while (gapInformationCharacteristics == null && i++ < NUMBER_OF_RETRIES_WHEN_DISCOVERING_SERVICES_AND_CHARACTERISTICS && State == State.Connected)
      {
        manualResetEventSlim.Wait(SLEEP_TIME_BETWEEN_READING_DETECT_INFO_IN_MS);
        gapInformationCharacteristics =
          PeripheralService.GetDiscoveredCharacteristicsAndWaitForDiscoveredCharacteristicsEvent(gapService);
      }
      if (gapInformationCharacteristics == null)
      {
        Disconnect();
        return null;
      }
      // On success the peripheral is left connected; only the failure paths disconnect.
      return PeripheralService.GetDetectInformationFromDeviceInformationCharacteristics(deviceInformationCharacteristics,
                                                                       oblalinSoundProcessorCharacteristics,
                                                                       gapInformationCharacteristics, peripheral, false);
    }

    private void HandlePairingModeTimeElapsed(Object sender, EventArgs e)
    {
      // The timeout is passed on only while the peripheral is still unpaired.
      if (PairingModeTimeElapsed != null && peripheral.IsPaired == false)
      {
        PairingModeTimeElapsed(this, EventArgs.Empty);
      }
    }

    private void HandlePeripheralConnected(Object sender, EventArgs eventArgs)
    {
      // Connect and disconnect raise the same event, so listeners read State to tell which one
      // happened.
      RaiseConnectedChangedEvent();
    }

    private void HandlePeripheralDisconnected(Object sender, EventArgs eventArgs)
    {
      RaiseConnectedChangedEvent();
    }

    private void RaiseConnectedChangedEvent()
    {
      if(ConnectedChanged != null)
      {
        ConnectedChanged(this, EventArgs.Empty);
      }
    }

    public event EventHandler PairingModeTimeElapsed;
    public event EventHandler ConnectedChanged;
  }

}
