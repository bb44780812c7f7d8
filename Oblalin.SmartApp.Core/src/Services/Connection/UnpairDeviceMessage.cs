/*
 * Messenger message about unpairing a device. It carries only debug text, which is assigned after
 * construction.
 */
using MvvmCross.Plugin.Messenger;

namespace Oblalin.SmartApp.Core.Services.Connection
{
    public class UnpairDeviceMessage : MvxMessage
    {
        public UnpairDeviceMessage(object sender) : base(sender)
        {
        }

        public string DebugText { get; set; }
    }
}
