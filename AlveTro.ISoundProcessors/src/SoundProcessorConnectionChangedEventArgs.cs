/*
 * Event payload for ISoundProcessor.ConnectedChanged, giving the ConnectionChangeReason that
 * separates user actions from lost or restored connections.
 */
using System;

namespace AlveTro.ISoundProcessors
{
    public class SoundProcessorConnectionChangedEventArgs : EventArgs
    {
        public SoundProcessorConnectionChangedEventArgs (ConnectionChangeReason reason)
        {
            Reason = reason;
        }

        public ConnectionChangeReason Reason { get; }
    }
}
