// Stand-in for MvvmCross's MvxMessengerHub: holds tokens weakly, so a subscription lasts as long as its token is referenced; delivers to subscribers of the message's exact type.
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Base;

namespace MvvmCross.Plugin.Messenger
{
    public class MvxMessengerHub : MvxMainThreadDispatchingObject, IMvxMessenger
    {
        private readonly Dictionary<Type, List<WeakReference<MvxSubscriptionToken>>> subscriptions = new Dictionary<Type, List<WeakReference<MvxSubscriptionToken>>>();

        /// <summary>
        /// Subscribing and removing publish no MvxSubscriberChangeMessage here, unlike MvvmCross's
        /// hub, which does.
        /// </summary>
        public MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage
        {
            var token = new MvxSubscriptionToken(message => InvokeOnMainThread(() => deliveryAction((TMessage)message)), Remove);
            lock (subscriptions)
            {
                if (!subscriptions.TryGetValue(typeof(TMessage), out var list))
                {
                    subscriptions[typeof(TMessage)] = list = new List<WeakReference<MvxSubscriptionToken>>();
                }

                list.Add(new WeakReference<MvxSubscriptionToken>(token));
            }

            return token;
        }

        public void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionId) where TMessage : MvxMessage
        {
            Remove(subscriptionId);
        }

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            var tokens = new List<MvxSubscriptionToken>();
            lock (subscriptions)
            {
                if (subscriptions.TryGetValue(message.GetType(), out var list))
                {
                    list.RemoveAll(reference => !reference.TryGetTarget(out _));
                    tokens.AddRange(list.Select(reference => reference.TryGetTarget(out var token) ? token : null).Where(token => token != null));
                }
            }

            foreach (var token in tokens)
            {
                token.Deliver(message);
            }
        }

        private void Remove(MvxSubscriptionToken token)
        {
            lock (subscriptions)
            {
                foreach (var list in subscriptions.Values)
                {
                    list.RemoveAll(reference => reference.TryGetTarget(out var target) && target == token);
                }
            }
        }
    }
}
