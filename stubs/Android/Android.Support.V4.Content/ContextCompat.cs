// Stand-in for Android's ContextCompat (Android.Support.V4.Content): a permission counts as granted when the app's manifest asks for it (the user allows all it asks).
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        private static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        public static Permission CheckSelfPermission(Context context, string permission)
        {
            var asked = PackageManager.ReadManifest().Elements("uses-permission").Any(e => (string)e.Attribute(android + "name") == permission);
            return asked ? Permission.Granted : Permission.Denied;
        }
    }
}
