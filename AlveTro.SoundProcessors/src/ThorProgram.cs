/*
 * Program type for Thor units. It adds nothing to SoundProcessorProgramBase, so all reading,
 * caching and gain writing come from the base class.
 */
using AlveTro.ISoundProcessors;
using Oblalin.SmartApp.LowLevel.Common;

namespace AlveTro.SoundProcessors
{
    internal class ThorProgram : SoundProcessorProgramBase
    {
        internal ThorProgram(int programNumber, int slotNumber, ICharacteristic[] oblalinCharacteristics, IDisconnectablePeripheral peripheral)
            : base(programNumber, slotNumber, oblalinCharacteristics, peripheral)
        {
        }
    }
}
