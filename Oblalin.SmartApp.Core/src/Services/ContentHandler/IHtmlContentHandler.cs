/*
 * Maps an HtmlContentType to a base URL and to HTML text, optionally varied by a ContentSetting.
 */
using Oblalin.SmartApp.Core.Services.Connection;

namespace Oblalin.SmartApp.Core.Services.ContentHandler
{
    public interface IHtmlContentHandler
    {
        string BaseUrlFor(HtmlContentType type);
        string HtmlContentFor(HtmlContentType type, ContentSetting deviceType = ContentSetting.Default);
    }
}
