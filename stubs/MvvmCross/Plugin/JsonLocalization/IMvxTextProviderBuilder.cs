// Stand-in for MvvmCross's IMvxTextProviderBuilder: loads the texts of a localization folder on top of those already loaded.
namespace MvvmCross.Plugin.JsonLocalization
{
    public interface IMvxTextProviderBuilder
    {
        void LoadResources(string whichLocalizationFolder);
    }
}
