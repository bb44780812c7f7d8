// Stand-in for Android's Service (Android.App): a background component of the app.
using Android.Content;

namespace Android.App
{
    public abstract class Service : ContextWrapper
    {
    }
}
