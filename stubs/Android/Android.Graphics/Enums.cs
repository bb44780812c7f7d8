// Stand-in for Android's graphics enums (Android.Graphics): the members the app names, with Android's values.
using System;

namespace Android.Graphics
{
    [Flags]
    public enum PaintFlags
    {
        UnderlineText = 8,
    }
}
