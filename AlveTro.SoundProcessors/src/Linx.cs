using AlveTro.ISoundProcessors;

namespace AlveTro.SoundProcessors
{
	/// <summary>
	/// Sound processor model that overrides no battery mapping, so it keeps whatever the base class
	/// does.
	/// </summary>
	internal class Linx : SoundProcessorBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Linx"/> class.
		/// </summary>
		/// <param name="detectInformation">information detected about a sound processor, which we can use to establish a connection.</param>
		internal Linx(IDetectInformation detectInformation)
			: base(detectInformation)
		{
		}

		/// <summary>
		/// Creates the sound processor program.
		/// </summary>
		/// <param name="programNumber">The program number.</param>
		/// <returns>
		/// A new sound processor based on the implementation of this class.
		/// </returns>
		public override ISoundProcessorProgram CreateProgram(int programNumber, int slotNumber)
		{
			return new LinxProgram(programNumber, slotNumber, this.OblalinCharacteristics, this);
		}
	}
}
