// Stand-in for Android's SeekBar (Android.Widget): setting Progress raises ProgressChanged.
using System;
using Android.Content;

namespace Android.Widget
{
    public class SeekBar : ProgressBar
    {
        public SeekBar(Context context) : base(context) { }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public override int Progress
        {
            get => base.Progress;
            set
            {
                base.Progress = value;
                // Unlike Android, fires even when the value is unchanged.
                ProgressChanged?.Invoke(this, new ProgressChangedEventArgs());
            }
        }

        public class ProgressChangedEventArgs : EventArgs { }
    }
}
