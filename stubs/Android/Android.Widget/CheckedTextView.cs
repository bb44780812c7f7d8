// Stand-in for Android's CheckedTextView (Android.Widget): a TextView.
using Android.Content;

namespace Android.Widget
{
    public class CheckedTextView : TextView
    {
        public CheckedTextView(Context context) : base(context) { }
    }
}
