/*
 * Selects a content variant; Default is zero and the default argument of HtmlContentFor.
 */
namespace Oblalin.SmartApp.Core.Services.Connection
{
    public enum ContentSetting
    {
        Default,
        Thor,
        Averell
    }
}
