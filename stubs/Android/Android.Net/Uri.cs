// Stand-in for Android's Uri (Android.Net): a URI such as "package:<name>".
namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        private Uri(string uri) : base(uri) { }

        public static Uri FromParts(string scheme, string ssp, string fragment) => new Uri(scheme + ":" + ssp + (fragment == null ? "" : "#" + fragment));

        public static Uri Parse(string uriString) => new Uri(uriString);
    }
}
