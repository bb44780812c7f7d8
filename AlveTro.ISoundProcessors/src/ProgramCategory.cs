/*
 * Program category byte codes; the explicit values let raw bytes cast directly.
 */
namespace AlveTro.ISoundProcessors
{
    public enum ProgramCategory
    {    
        Normal = 0x01,
        Telecoil = 0xC8,
        SAS_BTB_Streaming = 0xC9,
        DAI = 0xFF
    }
}
