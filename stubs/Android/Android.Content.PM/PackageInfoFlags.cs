// Stand-in for Android's PackageInfoFlags (Android.Content.PM): what a package query should include.
using System;

namespace Android.Content.PM
{
    [Flags]
    public enum PackageInfoFlags
    {
        MetaData = 128
    }
}
