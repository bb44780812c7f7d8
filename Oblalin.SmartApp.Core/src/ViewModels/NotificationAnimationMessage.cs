using MvvmCross.Plugin.Messenger;

namespace Oblalin.SmartApp.Core.ViewModels
{
    /// <summary>
    /// This message bundles all the information needed
    /// to show a notification animation to the user.
    /// </summary>
    public class NotificationAnimationMessage : MvxMessage
    {
        /// <summary>
        /// Properties are set after construction, so a receiver may find Text or Value null.
        /// </summary>
        public NotificationAnimationMessage(object sender) : base(sender)
        {
        }

        public NotificationAnimationType AnimationType { get; set; }
        public string Text { get; set; }
        public string Value { get; set; }
    }
}
