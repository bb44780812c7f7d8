// Stand-in for Android's Bundle (Android.OS): named values (here the manifest's meta-data).
using System.Collections.Generic;

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, Java.Lang.Object> values = new Dictionary<string, Java.Lang.Object>();

        public Java.Lang.Object Get(string key) => values.TryGetValue(key, out var value) ? value : null;

        internal void Put(string key, string value) => values[key] = new Java.Lang.Object(value);
    }
}
