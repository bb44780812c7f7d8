/*
 * Capability interface for devices that can show a VisualIndication pattern.
 */
namespace AlveTro.ISoundProcessors
{
    public interface ISupportsVisualIndications
    {
        void IndicatePattern(VisualIndication visualIndication);
    }
}
