/*
 * Messenger message that reports connection progress for one side, with optional debug text. Both
 * status and side are assigned after construction.
 */
using MvvmCross.Plugin.Messenger;
using Audiology.General;

namespace Oblalin.SmartApp.Core.Services.Connection
{
    public class ConnectStatusMessage : MvxMessage
    {
        public ConnectStatusMessage(object sender) : base(sender)
        {
        }

        public ConnectionProgressStatus Status { get; set; }

        public Side Side { get; set; }

        public string DebugText { get; set; }
    }
}
