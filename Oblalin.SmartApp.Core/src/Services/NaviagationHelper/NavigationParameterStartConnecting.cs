/*
 * Navigation argument carrying one read-only flag for whether connecting should start when the
 * view opens.
 */
namespace Oblalin.SmartApp.Core.Services.NaviagationHelper
{
    public class NavigationParameterStartConnecting
    {
        public NavigationParameterStartConnecting(bool shouldStartConnecting)
        {
            ShouldStartConnecting = shouldStartConnecting;
        }

        public bool ShouldStartConnecting { get; }
    }
}
