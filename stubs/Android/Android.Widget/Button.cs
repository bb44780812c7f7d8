// Stand-in for Android's Button (Android.Widget): a TextView that is tapped.
using Android.Content;

namespace Android.Widget
{
    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }
}
