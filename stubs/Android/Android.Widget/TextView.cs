// Stand-in for Android's TextView (Android.Widget): stores its text (never null, as on Android) and raises AfterTextChanged when it is set.
using System;
using Android.Content;
using Android.Graphics;
using Android.Text.Method;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        private string text = string.Empty;

        public TextView(Context context) : base(context) { }

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        public virtual string Text
        {
            get => text;
            set
            {
                text = value ?? string.Empty;
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs());
            }
        }

        public virtual string Hint { get; set; }
        public virtual GravityFlags Gravity { get; set; }
        public virtual PaintFlags PaintFlags { get; set; }
        public virtual IMovementMethod MovementMethod { get; set; }

        public virtual void SetTextColor(Color color) { }
    }
}
