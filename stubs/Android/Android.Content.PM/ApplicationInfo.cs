// Stand-in for Android's ApplicationInfo (Android.Content.PM): the <meta-data> entries of the app's manifest.
using Android.OS;

namespace Android.Content.PM
{
    public class ApplicationInfo : Java.Lang.Object
    {
        public Bundle MetaData { get; internal set; }
    }
}
