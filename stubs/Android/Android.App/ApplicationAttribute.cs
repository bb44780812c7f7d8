// Stand-in for Android's ApplicationAttribute (Android.App): marks the app's Application class.
using System;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }
}
