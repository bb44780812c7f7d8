// Stand-in for Android's PackageInfo (Android.Content.PM): version of the app's package.
namespace Android.Content.PM
{
    public class PackageInfo : Java.Lang.Object
    {
        public string VersionName { get; internal set; }

        public int VersionCode { get; internal set; }
    }
}
