// Stand-in for Android's SystemClock (Android.OS): milliseconds since the machine started.
using System;

namespace Android.OS
{
    public static class SystemClock
    {
        public static long ElapsedRealtime() => Environment.TickCount64;
    }
}
