// Stand-in for Android's AlertDialog (Android.App): a dialog with a title, a message and a button; nothing is drawn.
using Android.Content;

namespace Android.App
{
    public class AlertDialog : Dialog
    {
        protected AlertDialog(Context context) : base(context) { }

        public class Builder : Java.Lang.Object
        {
            private readonly Context context;

            public Builder(Context context) { this.context = context; }

            public virtual Builder SetTitle(string title) => this;

            public virtual Builder SetMessage(string message) => this;

            public virtual Builder SetPositiveButton(string text, IDialogInterfaceOnClickListener listener) => this;

            public virtual AlertDialog Create() => new AlertDialog(context);
        }
    }
}
