using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Audiology.General;
using AlveTro.ISoundProcessors;
using System.Collections.Generic;

namespace AlveTro.SoundProcessors.Demo
{
  /// <summary>
  /// Simulates detection: it reports three fake unpaired peripherals over about 5 seconds and no
  /// paired ones. Bluetooth is always reported as on, and the events are never raised.
  /// </summary>
  public class DemoSoundProcessorDetector : ISoundProcessorDetector
  {
    private readonly string demoModelName;
    public event EventHandler<BluetoothStateChangedEventArgs> BluetoothStateChanged;
    public event EventHandler<MonitoredSoundProcessorDetectedEventArgs> MonitoredSoundProcessorDetected;

    public ObservableCollection<IDetectInformation> DetectedSoundProcessors
    {
      get;
      private set;
    }

    public ObservableCollection<IUnpairedPeripheral> DetectedUpairedPeripherals
    {
      get;
      private set;
    }

    public Boolean SoundProcessorsShouldBePairedBeforeDetect
    {
      get;
      private set;
    }

    public string DeviceHardwareName
    {
      get { return "Demo"; }
    }
    public Boolean IsDetecting { get; private set; }

    public BluetoothState BluetoothState
    {
      get { return BluetoothState.On; }
    }

    public Boolean IsMonitoringSoundProcessorIdentifiers
    {
      get { return false; }
    }

    public DemoSoundProcessorDetector(Boolean soundProcessorsShouldBePairedBeforeDetect, string demoModelName)
    {
      this.demoModelName = demoModelName;
      SoundProcessorsShouldBePairedBeforeDetect = soundProcessorsShouldBePairedBeforeDetect;
      DetectedSoundProcessors = new ObservableCollection<IDetectInformation>();
      DetectedUpairedPeripherals = new ObservableCollection<IUnpairedPeripheral>();
    }

    /// <summary>
    /// The identifier lists are ignored. Each call starts another background run, so repeated calls
    /// add duplicate entries.
    /// </summary>
    public void DetectAsync(IList<string> knownSoundProcessorIdentifiers, IList<string> excludedSoundProcessorIdentifiers)
    {
      IsDetecting = true;
      Task.Run(() => AddDemoUnpairedPeripherals());
    }

    public void StartScanningAsync()
    {
      IsDetecting = true;
      Task.Run(() => AddDemoUnpairedPeripherals());
    }

    /// <summary>
    /// Only clears the flag; a run already in progress adds no more peripherals, and IsDetecting
    /// is never cleared when a run completes.
    /// </summary>
    public void DetectAsyncCancel()
    {
      IsDetecting = false;
    }

    public int GetNumberOfPairedSoundProcessors()
    {
      return 0;
    }

    public int GetNumberOfPairedAndAvailableSoundProcessors()
    {
      return 0;
    }

    public IList<string> GetIdentifiersOfPairedSoundProcessors()
    {
      return new List<string>();
    }

    public void UnPairAllSoundProcessors()
    {
      DetectedSoundProcessors.Clear();
      DetectedUpairedPeripherals.Clear();
    }

    /// <summary>
    /// Always true, even though GetIdentifiersOfPairedSoundProcessors returns an empty list.
    /// </summary>
    public Boolean IsSoundProcessorPaired(string soundProcessorIdentifier)
    {
      return true;
    }

    public void Dispose()
    {
    }

    /// <summary>
    /// Adds to the collections from a background thread, so CollectionChanged handlers run on that
    /// thread. The first and third entries name each other as the other side, forming a left/right
    /// pair. The second entry gets a current-millisecond id with no partner. Runs overlap, so each
    /// add holds the collection's lock: two adds at once could leave a null entry in it.
    /// </summary>
    private void AddDemoUnpairedPeripherals()
    {
      ThreadingHelper.Sleep(2000);
      // The constructor takes the model before the name, so "Oblalin 5" becomes the model and
      // demoModelName becomes the Name.
      lock (DetectedUpairedPeripherals) if (IsDetecting) DetectedUpairedPeripherals.Add(new DemoUnpairedPeripheral(Constants.JOE_SOUNDPROCESSOR_MODEL, demoModelName, "address 3", Side.Right, "ownId1", "ownId2"));
      ThreadingHelper.Sleep(1500);
      lock (DetectedUpairedPeripherals) if (IsDetecting) DetectedUpairedPeripherals.Add(new DemoUnpairedPeripheral(Constants.JOE_SOUNDPROCESSOR_MODEL, demoModelName,  "address 1", Side.Right, DateTime.Now.Millisecond.ToString(), ""));
      ThreadingHelper.Sleep(1700);
      lock (DetectedUpairedPeripherals) if (IsDetecting) DetectedUpairedPeripherals.Add(new DemoUnpairedPeripheral(Constants.JOE_SOUNDPROCESSOR_MODEL, demoModelName,  "address 2", Side.Left, "ownId2", "ownId1"));
    }

    public void StartMonitoringSoundProcessor(string soundProcessorIdentifier)
    {
    }

    public void StopMonitoringSoundProcessor(string soundProcessorIdentifier)
    {
    }

    public Boolean HasInformationAboutPairedState()
    {
      return true;
    }
  }
}
