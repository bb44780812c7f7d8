// Stand-in for Android's support AlertDialog (Android.Support.V7.App): the Android.App stand-in's dialog, with buttons that take click handlers.
using System;
using Android.Content;

namespace Android.Support.V7.App
{
    /// <summary>
    /// Create returns the one dialog the Builder made up front, unlike Android, which builds a new
    /// one per call; SetCancelable ignores its flag.
    /// </summary>
    public class AlertDialog : Android.App.AlertDialog
    {
        public AlertDialog(Context context) : base(context) { }

        public new class Builder : Android.App.AlertDialog.Builder
        {
            public Builder(Context context) : base(new AlertDialog(context)) { }

            public Builder SetCancelable(bool cancelable) => this;
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(text, handler);
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(text, handler);
            public new AlertDialog Create() => (AlertDialog)dialog;

            private Builder SetButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.Buttons[text] = handler == null ? null : () => handler(dialog, new DialogClickEventArgs());
                return this;
            }
        }
    }
}
