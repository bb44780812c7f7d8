// Stand-in for Android's AssetManager (Android.Content.Res): reads the app's assets from the folder Host.AssetsPath.
using System;
using System.IO;
using System.Linq;

namespace Android.Content.Res
{
    public sealed class AssetManager : Java.Lang.Object
    {
        internal AssetManager() { }

        public string[] List(string path)
        {
            var folder = Path.Combine(Host.AssetsPath ?? "", path);
            return Directory.Exists(folder) ? Directory.GetFileSystemEntries(folder).Select(Path.GetFileName).ToArray() : Array.Empty<string>();
        }

        public Stream Open(string fileName) => File.OpenRead(Path.Combine(Host.AssetsPath ?? "", fileName));
    }
}
