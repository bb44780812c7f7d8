/*
 * Event data for a peripheral disconnection, with a reason set at construction and read-only
 * afterwards.
 */
using System;
namespace Oblalin.SmartApp.LowLevel.Common
{
    public class DisconnectedEventArgs : EventArgs
    {
        public DisconnectedEventArgs(DisconnectedReason reason)
        {
            Reason = reason;
        }
        public DisconnectedReason Reason
        {
            get; private set;
        }

    }
}
