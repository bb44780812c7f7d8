// Stand-in for Android's ActivityFlags (Android.Content): intent flags for starting activities.
using System;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        ResetTaskIfNeeded = 0x200000,
        BroughtToFront = 0x400000,
        ClearTop = 0x4000000,
        NewTask = 0x10000000
    }
}
