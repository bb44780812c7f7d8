/*
 * Models an unpaired peripheral entirely in memory: it keeps the values given to its constructor
 * and returns them as detect information, while Connect and Disconnect only change a state field
 * and raise ConnectedChanged.
 */
using System;
using AlveTro.ISoundProcessors;
using Audiology.General;

namespace AlveTro.SoundProcessors.Demo
{
  internal class DemoUnpairedPeripheral : IUnpairedPeripheral
  {
    private Side side;
    private string ownId;
    private string otherId;
    private string soundProcessorModel;
    /// <summary>
    /// Starts as Disconnected and changes only through Connect and Disconnect, so State reports
    /// whichever of those ran last.
    /// </summary>
    private State state;

    public DemoUnpairedPeripheral(string soundProcessorModel, string name, string address, Side side, string ownId, string otherId)
    {
      this.soundProcessorModel = soundProcessorModel;
      Name = name;
      Address = address;
      this.side = side;
      this.ownId = ownId;
      this.otherId = otherId;
      state = State.Disconnected;
    }

    public string Name { get; private set; }

    public string Address { get; private set; }

    public State State
    {
      get { return state; }
    }

    /// <summary>
    /// Connects to read the details and disconnects again, each raising ConnectedChanged, and then
    /// returns fixed placeholder details built from the constructor values.
    /// </summary>
    public IDetectInformation GetDetectInformation()
    {
      Connect();
      Disconnect(false);
      // Only the model, side, both ids, Name and Address come from this instance; every other
      // argument is the same for every instance.
      return new DetectInformation(Constants.CALLANO, soundProcessorModel, "00000000", "firmware version", "hardware version", side, ownId,
                                   otherId, Name, false, null, Address, null);
    }

    public void Pair(Boolean setPairingConfirmation)
    {
    }

    public void Connect()
    {
      state = State.Connected;
      RaiseConnectedChangedEvent();
    }

    public void Disconnect(Boolean force)
    {
      state = State.Disconnected;
      RaiseConnectedChangedEvent();
    }

    /// <summary>
    /// Raised on every Connect and Disconnect call, even when the state does not change, with this
    /// peripheral as sender and empty event data.
    /// </summary>
    private void RaiseConnectedChangedEvent()
    {
      if (ConnectedChanged != null)
      {
        ConnectedChanged(this, EventArgs.Empty);
      }
    }

    public event EventHandler PairingModeTimeElapsed;
    public event EventHandler ConnectedChanged;
  }
}
