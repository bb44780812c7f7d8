// Stand-in for Android's PendingIntentFlags (Android.App): how a pending intent replaces an earlier one.
using System;

namespace Android.App
{
    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 0x8000000,
        CancelCurrent = 0x10000000
    }
}
