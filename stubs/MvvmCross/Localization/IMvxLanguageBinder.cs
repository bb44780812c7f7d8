// Stand-in for MvvmCross's IMvxLanguageBinder: looks up a localized text by name.
namespace MvvmCross.Localization
{
    public interface IMvxLanguageBinder
    {
        string GetText(string entryKey);
    }
}
