using Oblalin.SmartApp.LowLevel.Common;
using AlveTro.ISoundProcessors;

namespace AlveTro.SoundProcessors
{
	/// <summary>
	/// Program type for Joe with no behaviour of its own; the work is done in
	/// SoundProcessorProgramBase.
	/// </summary>
	internal class JoeProgram : SoundProcessorProgramBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="JoeProgram" /> class.
		/// </summary>
		/// <param name="programNumber">The program number.</param>
		/// <param name="slotNumber">The sound processor program slot number.</param>
		/// <param name="oblalinCharacteristics">The oblalin characteristics.</param>
		/// <param name="peripheral">The paired peripheral.</param>
		internal JoeProgram(
			int programNumber,
			int slotNumber,
			ICharacteristic[] oblalinCharacteristics,
			IDisconnectablePeripheral peripheral)
			: base(programNumber, slotNumber, oblalinCharacteristics, peripheral)
		{
		}
	}
}
