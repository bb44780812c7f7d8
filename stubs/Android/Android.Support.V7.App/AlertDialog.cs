// Stand-in for Android's support AlertDialog (Android.Support.V7.App): a dialog built from title, message and buttons; nothing is drawn, so they are not kept.
using System;
using Android.App;
using Android.Content;

namespace Android.Support.V7.App
{
    public class AlertDialog : Dialog
    {
        public AlertDialog(Context context) : base(context) { }

        public class Builder : Java.Lang.Object
        {
            private readonly Context context;

            public Builder(Context context)
            {
                this.context = context;
            }

            public Builder SetTitle(string title) => this;
            public Builder SetMessage(string message) => this;
            public Builder SetCancelable(bool cancelable) => this;
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => this;
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => this;
            public AlertDialog Create() => new AlertDialog(context);
        }
    }
}
