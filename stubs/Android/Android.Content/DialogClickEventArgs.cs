// Stand-in for Android's DialogClickEventArgs (Android.Content): arguments of a dialog button click.
using System;

namespace Android.Content
{
    public class DialogClickEventArgs : EventArgs
    {
    }
}
