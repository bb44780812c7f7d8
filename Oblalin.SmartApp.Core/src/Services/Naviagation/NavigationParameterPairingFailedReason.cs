/*
 * Navigation argument carrying the read-only PairingFailedReason value given to its constructor
 * for the view being opened.
 */
using Oblalin.SmartApp.Core.Services.Connection;

namespace Oblalin.SmartApp.Core.Services.Naviagation
{
    public class NavigationParameterPairingFailedReason
    {
        public NavigationParameterPairingFailedReason(PairingFailedReason pairingFailedReason)
        {
            PairingFailedReason = pairingFailedReason;
        }

        public PairingFailedReason PairingFailedReason { get; }
    }
}
