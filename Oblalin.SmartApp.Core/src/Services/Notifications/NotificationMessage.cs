/*
 * MvvmCross messenger message that carries notification text, a value and a message type, all set
 * after it is built from its sender.
 */
using MvvmCross.Plugin.Messenger;

namespace Oblalin.SmartApp.Core.Services.Notifications
{
    public class NotificationMessage : MvxMessage
    {
        public NotificationMessage(object sender)
           : base(sender)
        {
        }

        public string Text { get; set; }

        public string Value { get; set; }

        public NotificationMessageType MessageType { get; set; }
    }
}
