// Stand-in for Android's Application (Android.App): the app process's context; the running one is Host.Application (a plain one if the host created none).
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        private static Application plain;

        public Application() { }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer) { }

        public static Context Context => Host.Application ?? (plain ??= new Application());

        public virtual void OnCreate() { }
    }
}
