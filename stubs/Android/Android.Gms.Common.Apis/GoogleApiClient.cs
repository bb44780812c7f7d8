// Stand-in for Android's GoogleApiClient (Android.Gms.Common.Apis): Connect succeeds on the next main-loop turn and tells the connection callbacks.
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Android.Gms.Common.Apis
{
    public class GoogleApiClient : Java.Lang.Object
    {
        private readonly List<IConnectionCallbacks> callbacks;

        private GoogleApiClient(List<IConnectionCallbacks> callbacks)
        {
            this.callbacks = callbacks;
        }

        public virtual bool IsConnected { get; private set; }

        /// <summary>
        /// Always succeeds, on a later main-loop turn with a null hint; the real client can also
        /// fail or suspend, which this stub never reports.
        /// </summary>
        public virtual void Connect()
        {
            Host.Post(() =>
            {
                if (!IsConnected)
                {
                    IsConnected = true;
                    callbacks.ForEach(c => c.OnConnected(null));
                }
            });
        }

        public interface IConnectionCallbacks
        {
            void OnConnected(Bundle connectionHint);
            void OnConnectionSuspended(int cause);
        }

        public class Builder : Java.Lang.Object
        {
            private readonly List<IConnectionCallbacks> callbacks = new List<IConnectionCallbacks>();

            public Builder(Context context) { }
            public Builder AddApi(Api api) => this;

            public Builder AddConnectionCallbacks(IConnectionCallbacks listener)
            {
                callbacks.Add(listener);
                return this;
            }

            public Builder UseDefaultAccount() => this;
            public GoogleApiClient Build() => new GoogleApiClient(callbacks);
        }
    }
}
