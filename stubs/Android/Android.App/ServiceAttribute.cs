// Stand-in for Android's ServiceAttribute (Android.App): manifest entry of a service; no effect here.
using System;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Exported { get; set; }
    }
}
