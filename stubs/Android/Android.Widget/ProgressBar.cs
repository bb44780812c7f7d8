// Stand-in for Android's ProgressBar (Android.Widget): a stored progress value.
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }

        public virtual int Progress { get; set; }
    }
}
