// Stand-in for MvvmCross's MvxSubscriptionToken: keeps its subscription's delivery alive; disposing it unsubscribes.
using System;

namespace MvvmCross.Plugin.Messenger
{
    public sealed class MvxSubscriptionToken : IDisposable
    {
        private readonly Action<MvxSubscriptionToken> unsubscribe;

        internal MvxSubscriptionToken(Action<MvxMessage> deliver, Action<MvxSubscriptionToken> unsubscribe)
        {
            Deliver = deliver;
            this.unsubscribe = unsubscribe;
        }

        internal Action<MvxMessage> Deliver { get; }

        public void Dispose()
        {
            unsubscribe(this);
        }
    }
}
