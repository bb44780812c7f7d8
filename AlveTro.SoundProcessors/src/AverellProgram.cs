using Oblalin.SmartApp.LowLevel.Common;
using AlveTro.ISoundProcessors;

namespace AlveTro.SoundProcessors
{
	/// <summary>
	/// Program for an Averell processor; it adds nothing to the base and exists so the processor
	/// can create a type of its own.
	/// </summary>
	internal class AverellProgram : SoundProcessorProgramBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AverellProgram" /> class.
		/// </summary>
		/// <param name="programNumber">The program number.</param>
		/// <param name="slotNumber">The sound processor program slot number.</param>
		/// <param name="oblalinCharacteristics">The oblalin characteristics.</param>
		/// <param name="peripheral">The paired peripheral.</param>
		internal AverellProgram(
			int programNumber,
			int slotNumber,
			ICharacteristic[] oblalinCharacteristics,
			IDisconnectablePeripheral peripheral)
			: base(programNumber, slotNumber, oblalinCharacteristics, peripheral)
		{
		}
	}
}
