// Stand-in for Android's RatingBar (Android.Widget): setting Rating raises RatingBarChange.
using System;
using Android.Content;

namespace Android.Widget
{
    /// <summary>
    /// Any set raises the event, even an unchanged one, and the value is not clamped, unlike
    /// Android.
    /// </summary>
    public class RatingBar : ProgressBar
    {
        private float rating;

        public RatingBar(Context context) : base(context) { }

        public event EventHandler<RatingBarChangeEventArgs> RatingBarChange;

        public virtual float Rating
        {
            get => rating;
            set
            {
                rating = value;
                RatingBarChange?.Invoke(this, new RatingBarChangeEventArgs());
            }
        }

        public class RatingBarChangeEventArgs : EventArgs { }
    }
}
