// Stand-in for Android's IntentService (Android.App): a service handling intents one at a time (none are delivered here).
using Android.Content;

namespace Android.App
{
    public abstract class IntentService : Service
    {
        public IntentService(string name) { }

        protected abstract void OnHandleIntent(Intent intent);
    }
}
