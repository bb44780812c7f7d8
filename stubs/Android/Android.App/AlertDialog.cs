// Stand-in for Android's AlertDialog (Android.App): a dialog built from title, message and buttons; nothing is drawn, the user's side reads them and taps a button by its text.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.App
{
    public class AlertDialog : Dialog
    {
        protected AlertDialog(Context context) : base(context) { }

        public string Title { get; internal set; }
        public string Message { get; internal set; }

        // The button texts in the order given, each with what its tap does (null: it only closes the dialog).
        public Dictionary<string, Action> Buttons { get; } = new Dictionary<string, Action>();

        // A tap closes the dialog, then runs the button's listener, on the main thread.
        public void Tap(string button) => Android.Host.Send(() =>
        {
            var listener = Buttons[button];
            if (Android.Host.ShownDialog == this)
                Android.Host.ShownDialog = null;
            listener?.Invoke();
        });

        public class Builder : Java.Lang.Object
        {
            protected readonly AlertDialog dialog;

            public Builder(Context context) : this(new AlertDialog(context)) { }

            protected Builder(AlertDialog dialog) { this.dialog = dialog; }

            public virtual Builder SetTitle(string title) { dialog.Title = title; return this; }

            public virtual Builder SetMessage(string message) { dialog.Message = message; return this; }

            // The stand-in's listener type declares no member (the app passes null), so the button only closes the dialog.
            public virtual Builder SetPositiveButton(string text, IDialogInterfaceOnClickListener listener) { dialog.Buttons[text] = null; return this; }

            public virtual AlertDialog Create() => dialog;
        }
    }
}
