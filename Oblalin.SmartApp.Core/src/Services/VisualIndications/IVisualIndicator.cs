/*
 * Shows a VisualIndication pattern; IConnectionDevice exposes one as VisualIndicator.
 */
using AlveTro.ISoundProcessors;

namespace Oblalin.SmartApp.Core.Services.VisualIndications
{
    public interface IVisualIndicator
    {
        void IndicatePattern(VisualIndication visualIndication);
    }
}
