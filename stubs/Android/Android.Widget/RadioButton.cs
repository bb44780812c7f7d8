// Stand-in for Android's RadioButton (Android.Widget): a CompoundButton that a tap only checks, never unchecks.
using Android.Content;

namespace Android.Widget
{
    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }

        public override void Toggle()
        {
            if (!Checked)
            {
                base.Toggle();
            }
        }
    }
}
