// Stand-in for Android's Toast (Android.Widget): a short message; Show puts nothing on a screen.
using Android.Content;

namespace Android.Widget
{
    public class Toast : Java.Lang.Object
    {
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast();
        public virtual void Show() { }
    }
}
