/*
 * Carries the title, body text and button caption for an informational prompt the user
 * acknowledges.
 */
namespace Oblalin.SmartApp.Core.Services.Interactions
{
    public class InfoAcknowledgeInteraction
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public string AcknowledgeButtonText { get; set; }
    }
}
