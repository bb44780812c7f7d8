// Stand-in for Android's CheckBox (Android.Widget): a CompoundButton.
using Android.Content;

namespace Android.Widget
{
    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
    }
}
