// Stand-in for MvvmCross's IMvxResourceLoader: reads the app's bundled text files (the Android side implements it over the assets).
namespace MvvmCross.Plugin.ResourceLoader
{
    public interface IMvxResourceLoader
    {
        bool ResourceExists(string resourcePath);

        string GetTextResource(string resourcePath);
    }
}
