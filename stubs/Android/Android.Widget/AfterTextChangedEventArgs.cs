// Stand-in for Android's AfterTextChangedEventArgs (Android.Widget): the arguments of TextView.AfterTextChanged.
using System;

namespace Android.Widget
{
    public class AfterTextChangedEventArgs : EventArgs { }
}
