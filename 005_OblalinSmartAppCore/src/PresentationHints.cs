using MvvmCross.ViewModels;
using System;

namespace Oblalin.SmartApp.Core
{
    /// <summary>
    /// Constructors are internal, so only this assembly can raise these events.
    /// </summary>
    public class ConnectionChangedEventArgs : EventArgs
    {
        internal ConnectionChangedEventArgs(Services.Connection.ConnectionChangeReason reason)
        {
            Reason = reason;
        }

        public Services.Connection.ConnectionChangeReason Reason { get; }
    }

    /// <summary>
    /// Carries which side changed together with its new state.
    /// </summary>
    public class SoundProcessorStateChangedEventArgs : EventArgs
    {
        internal SoundProcessorStateChangedEventArgs(Audiology.General.Side side, Services.Connection.SoundProcessorState state)
        {
            State = state;
            Side = side;
        }

        public Audiology.General.Side Side { get; }

        public Services.Connection.SoundProcessorState State { get; }
    }
}
