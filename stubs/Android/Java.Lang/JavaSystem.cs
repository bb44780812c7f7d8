// Stand-in for Android's JavaSystem (Java.Lang): wall-clock time; Exit finishes all activities instead of ending the process.
using System;

namespace Java.Lang
{
    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        public static void Exit(int status) => Android.Host.FinishAffinity(null);
    }
}
