// Stand-in for Android's ConfigChanges (Android.Content.PM): configuration changes an activity handles itself.
using System;

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Locale = 0x4,
        Orientation = 0x80,
        ScreenSize = 0x400,
        LayoutDirection = 0x2000,
        FontScale = 0x40000000
    }
}
