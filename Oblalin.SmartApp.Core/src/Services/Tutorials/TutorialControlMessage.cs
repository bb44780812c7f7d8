/*
 * Defines a messenger message that carries a tutorial control type; senders set ControlType after
 * construction.
 */
using MvvmCross.Plugin.Messenger;

namespace Oblalin.SmartApp.Core.Services.Tutorials
{
    public class TutorialControlMessage : MvxMessage
    {
        public TutorialControlMessage(object sender) : base(sender)
        {
        }

        public TutorialControlType ControlType { get; set; }
    }
}
