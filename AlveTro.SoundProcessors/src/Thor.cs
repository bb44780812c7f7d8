using AlveTro.ISoundProcessors;

namespace AlveTro.SoundProcessors
{
    /// <summary>
    /// Device class for the "Oblalin 5 SuperPower" model. Its programs are ThorProgram instances.
    /// </summary>
    internal class Thor : VisualIndicationSoundProcessorBase
    {
        internal Thor(IDetectInformation detectInformation)
            : base(detectInformation)
        {
        }

        public override ISoundProcessorProgram CreateProgram(int programNumber, int slotNumber)
        {
            return new ThorProgram(programNumber, slotNumber, OblalinCharacteristics, this);
        }
    }
}
