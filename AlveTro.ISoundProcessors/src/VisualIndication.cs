/*
 * Visual indication codes for ISupportsVisualIndications.IndicatePattern. Their numbering differs
 * from Melody: program 1 is 0x09 here but 0x01 there, so the two enums cannot be cast into each
 * other.
 */
namespace AlveTro.ISoundProcessors
{
    public enum VisualIndication
    {
        VolumeChange=0x01,
        VolumeLimitReached=0x02,

        Program1Selected=0x09,
        Program2Selected=0x0a,
        Program3Selected=0x0b,
        Program4Selected=0x0c,
        Program5Selected=0x0d,

        ProgramStreamingSelected=0x0e,

        LowBatteryWarning=0x0f,
        SoundProcessorOn=0x10,
        FlightModeSelected=0x11
    }
}
