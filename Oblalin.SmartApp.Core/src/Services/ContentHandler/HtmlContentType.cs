/*
 * Selects which HTML page is requested; Unknown is zero and the default.
 */
namespace Oblalin.SmartApp.Core.Services.ContentHandler
{
    public enum HtmlContentType
    {
        Unknown,
        Troubleshooting,
        TermsOfUse,
        About,
        Privacy,
        WhatsNew
    }
}
