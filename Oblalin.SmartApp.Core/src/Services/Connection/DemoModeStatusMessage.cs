/*
 * Messenger message that carries a demo mode state. The state is fixed at construction and is
 * read-only afterwards.
 */
using MvvmCross.Plugin.Messenger;

namespace Oblalin.SmartApp.Core.Services.Connection
{
    public class DemoModeStatusMessage : MvxMessage
    {
        public DemoModeStatusMessage(object sender, DemoModeState state) : base(sender)
        {
            this.State = state;
        }

        public DemoModeState State { get; }
    }
}
