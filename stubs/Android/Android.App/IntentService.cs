// Stand-in for Android's IntentService (Android.App): a service handling the intents it is started with (Host.StartService) on a worker thread.
using Android.Content;

namespace Android.App
{
    public abstract class IntentService : Service
    {
        public IntentService(string name) { }

        protected abstract void OnHandleIntent(Intent intent);

        internal void HandleIntent(Intent intent) => OnHandleIntent(intent);
    }
}
