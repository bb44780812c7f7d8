// Stand-in for Android's Dialog (Android.App): a dialog window; nothing is drawn, a shown dialog is the host's ShownDialog until a tap closes it.
using Android.Content;

namespace Android.App
{
    public class Dialog : Java.Lang.Object
    {
        public Dialog(Context context) { }

        public virtual void Show() => Android.Host.ShowDialog(this);
    }
}
