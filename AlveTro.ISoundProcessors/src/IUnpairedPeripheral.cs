using System;

namespace AlveTro.ISoundProcessors
{
    /// <summary>
    /// Provides pairing controls and methods to setup connection with a sound processor.
    /// </summary>
    public interface IUnpairedPeripheral
    {
        /// <summary>
        /// Raised when the processor's pairing window expires before pairing completes.
        /// </summary>
        event EventHandler PairingModeTimeElapsed;
        event EventHandler ConnectedChanged;

        string Name { get; }
        string Address { get; }
        State State { get; }

        IDetectInformation GetDetectInformation();

        /// <summary>
        /// Pairs with the sound processor (set the sound processor to pairing mode).
        /// </summary>
        /// <param name="setPairingConfirmation">True to require pairing confirmation.</param>
        void Pair(bool setPairingConfirmation);
        /// <summary>
        /// Call after Pair; a forced Disconnect skips the protocol disconnect step.
        /// </summary>
        void Connect();

        /// <summary>
        /// Disconnects from the sound processor.
        /// </summary>
        /// <param name="force">True to disconnect without calling a protocol method to instruct to disconnect (e.g. when user has already rejected pairing).</param>
        void Disconnect(bool force = false);
    }
}
