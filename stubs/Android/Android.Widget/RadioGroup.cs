// Stand-in for Android's RadioGroup (Android.Widget): Check(id) raises CheckedChange with that id.
using System;
using Android.Content;

namespace Android.Widget
{
    /// <summary>
    /// Check raises the event even for an unchanged id and leaves the child RadioButtons untouched,
    /// unlike Android.
    /// </summary>
    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public virtual void Check(int id) => CheckedChange?.Invoke(this, new CheckedChangeEventArgs(id));

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId)
            {
                CheckedId = checkedId;
            }

            public int CheckedId { get; }
        }
    }
}
