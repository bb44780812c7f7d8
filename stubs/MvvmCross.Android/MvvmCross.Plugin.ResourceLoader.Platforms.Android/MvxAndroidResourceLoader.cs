// Stand-in for MvvmCross's Android resource loader: reads the app's bundled files through the AssetManager.
using System.IO;
using Android.Content.Res;

namespace MvvmCross.Plugin.ResourceLoader.Platforms.Android
{
    public class MvxAndroidResourceLoader : IMvxResourceLoader
    {
        private readonly AssetManager assets;

        public MvxAndroidResourceLoader(AssetManager assets)
        {
            this.assets = assets;
        }

        public bool ResourceExists(string resourcePath)
        {
            try
            {
                assets.Open(resourcePath).Dispose();
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        public string GetTextResource(string resourcePath)
        {
            using (var reader = new StreamReader(assets.Open(resourcePath)))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
