// Stand-in for Android's Looper (Android.OS): the main thread's message loop, which is the Host's main loop.
namespace Android.OS
{
    public sealed class Looper : Java.Lang.Object
    {
        internal Looper() { }
    }
}
