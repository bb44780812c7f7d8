/*
 * Melody codes accepted by ISoundProcessor.PlayMelody, each with an explicit one-byte value. The
 * values run from 0x01 to 0x10 plus 0x12, with no member at 0x11, so casting a raw byte can give
 * an unnamed value.
 */
namespace AlveTro.ISoundProcessors
{
    public enum Melody
    {
        Program1Selected = 0x01,
        Program2Selected = 0x02,
        Program3Selected = 0x03,
        Program4Selected = 0x04,

        VolumeChange = 0x05,
        VolumeLimitReached = 0x06,
        LowBatteryWarning = 0x07,
        PowerDown = 0x08,
        SoundProcessorOn = 0x09,

        ProgramAutoPhoneSelected = 0x0a,
        ProgramDaiSelected = 0x0b,
        StreamingEnabled = 0x0c,
        BtbStreamingEnabled = 0x10,
        BtPhoneRinging = 0x0e,
        FlightModeSelected = 0x0f,
        WirelessPairingSucceeded = 0x0d,
        WirelessExit = 0x12
    }
}
