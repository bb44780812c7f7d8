// Stand-in for MvvmCross's MvxMessage: base of the messages published through the messenger, with their sender.
namespace MvvmCross.Plugin.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            Sender = sender;
        }

        public object Sender { get; }
    }
}
