// Stand-in for Android's Build (Android.OS): the device's model and OS release, here those of the machine the stand-in runs on.
using System;

namespace Android.OS
{
    public static class Build
    {
        public static string Model => Environment.MachineName;

        public static class VERSION
        {
            public static string Release => Environment.OSVersion.Version.ToString();
        }
    }
}
