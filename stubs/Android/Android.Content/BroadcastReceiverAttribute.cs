// Stand-in for Android's BroadcastReceiverAttribute (Android.Content): manifest entry of a broadcast receiver; no effect here.
using System;

namespace Android.Content
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
    }
}
