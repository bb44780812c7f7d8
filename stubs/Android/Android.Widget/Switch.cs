// Stand-in for Android's Switch (Android.Widget): a CompoundButton.
using Android.Content;

namespace Android.Widget
{
    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
    }
}
