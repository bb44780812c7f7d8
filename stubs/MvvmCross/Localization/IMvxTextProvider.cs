// Stand-in for MvvmCross's IMvxTextProvider: looks up a localized text by namespace, type and name.
namespace MvvmCross.Localization
{
    public interface IMvxTextProvider
    {
        string GetText(string namespaceKey, string typeKey, string name);
    }
}
