/*
 * Messenger message that reports a device update state for one side. Both properties are assigned
 * after construction.
 */
using MvvmCross.Plugin.Messenger;
using Audiology.General;

namespace Oblalin.SmartApp.Core.Services.Connection
{
    public class DeviceUpdateMessage : MvxMessage
    {
        public DeviceUpdateMessage(object sender) : base(sender)
        {
        }

        public DeviceUpdateState Status { get; set; }

        public Side Side { get; set; }
    }
}
