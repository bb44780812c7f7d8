// Stand-in for Android's Dialog (Android.App): a dialog window; nothing is drawn.
using Android.Content;

namespace Android.App
{
    public class Dialog : Java.Lang.Object
    {
        public Dialog(Context context) { }

        public virtual void Show() { }
    }
}
