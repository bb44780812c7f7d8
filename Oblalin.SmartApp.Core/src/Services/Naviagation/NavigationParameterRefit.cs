/*
 * Navigation argument; the constructor's displaySpecificText flag is stored as the read-only
 * DisplayRemoveUdpText.
 */
namespace Oblalin.SmartApp.Core.Services.Naviagation
{
    public class NavigationParameterRefit
    {
        public NavigationParameterRefit(bool displaySpecificText)
        {
            DisplayRemoveUdpText = displaySpecificText;
        }

        public bool DisplayRemoveUdpText { get; }
    }
}
