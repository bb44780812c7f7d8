// Stand-in for Android's PackageManager (Android.Content.PM): answers about the app's own package from its AndroidManifest.xml at Host.ManifestPath.
using System.IO;
using System.Xml.Linq;
using Android.Content;
using Android.OS;

namespace Android.Content.PM
{
    public class PackageManager : Java.Lang.Object
    {
        private static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        internal PackageManager() { }

        /// <summary>
        /// Any package name gives a MAIN intent here; Android gives null for a package with no
        /// launch activity.
        /// </summary>
        public virtual Intent GetLaunchIntentForPackage(string packageName) => new Intent(Intent.ActionMain);

        public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            var manifest = ReadManifest();
            return new PackageInfo { VersionName = (string)manifest.Attribute(android + "versionName"), VersionCode = (int?)manifest.Attribute(android + "versionCode") ?? 0 };
        }

        public virtual ApplicationInfo GetApplicationInfo(string packageName, PackageInfoFlags flags)
        {
            var metaData = new Bundle();
            foreach (var entry in ReadManifest().Elements("application").Elements("meta-data"))
            {
                metaData.Put((string)entry.Attribute(android + "name"), (string)entry.Attribute(android + "value"));
            }
            return new ApplicationInfo { MetaData = metaData };
        }

        internal static XElement ReadManifest() => File.Exists(Host.ManifestPath) ? XDocument.Load(Host.ManifestPath).Root : new XElement("manifest");
    }
}
