// Stand-in for Android's Tracker (Android.Gms.Analytics): takes hits and sends nothing.
using System.Collections.Generic;

namespace Android.Gms.Analytics
{
    public sealed class Tracker : Java.Lang.Object
    {
        internal Tracker() { }
        public void Send(IDictionary<string, string> hit) { }
        public void SetScreenName(string screenName) { }
    }
}
