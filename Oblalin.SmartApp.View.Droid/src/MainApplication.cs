/*
 * Android application entry point that gives MvvmCross the platform Setup type and the shared core
 * App type.
 */
using System;

using Android.App;
using Android.Runtime;

using Oblalin.SmartApp.Core;

using MvvmCross.Platforms.Android.Views;

namespace Oblalin.SmartApp.View.Droid
{
    [Application]
    public class MainApplication : MvxAndroidApplication<Setup, Core.App>
    {
        public MainApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
