// Stand-in for Android's support AlertDialog (Android.Support.V7.App): a dialog built from title, message and buttons; nothing is drawn, the user's side reads them and taps a button by its text.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Android.Support.V7.App
{
    public class AlertDialog : Dialog
    {
        public AlertDialog(Context context) : base(context) { }

        public string Title { get; private set; }
        public string Message { get; private set; }
        public Dictionary<string, EventHandler<DialogClickEventArgs>> Buttons { get; } = new Dictionary<string, EventHandler<DialogClickEventArgs>>();

        public void Tap(string button) => Android.Host.Send(() => Buttons[button]?.Invoke(this, new DialogClickEventArgs()));

        public class Builder : Java.Lang.Object
        {
            private readonly AlertDialog dialog;

            public Builder(Context context)
            {
                dialog = new AlertDialog(context);
            }

            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetMessage(string message) { dialog.Message = message; return this; }
            public Builder SetCancelable(bool cancelable) => this;
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.Buttons[text] = handler; return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.Buttons[text] = handler; return this; }
            public AlertDialog Create() => dialog;
        }
    }
}
