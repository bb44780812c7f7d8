/*
 * Event data for a peripheral connection, carrying a reason that is fixed at construction and
 * read-only afterwards.
 */
using System;
namespace Oblalin.SmartApp.LowLevel.Common
{
    public class ConnectedEventArgs : EventArgs
    {
        public ConnectedEventArgs(ConnectedReason reason)
        {
            Reason = reason;
        }
        public ConnectedReason Reason
        {
            get; private set;
        }

    }
}
