using AlveTro.ISoundProcessors;

namespace AlveTro.SoundProcessors
{
	/// <summary>
	/// Sound processor model that builds its programs as AverellProgram and maps the raw battery
	/// reading onto two levels.
	/// </summary>
	internal class Averell : VisualIndicationSoundProcessorBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Averell"/> class.
		/// </summary>
		/// <param name="detectInformation">information detected about a sound processor, which we can use to establish a connection.</param>
		internal Averell(IDetectInformation detectInformation)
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
			return new AverellProgram(programNumber, slotNumber, this.OblalinCharacteristics, this);
		}

		/// <summary>
		/// Gets the sound processor battery level from the value that has been read from the sound processor.
		/// </summary>
		/// <param name="batteryLevelValue">The battery level value.</param>
		/// <returns></returns>
		protected override BatteryLevel GetBatteryLevelFromValue(int batteryLevelValue)
		{
			// Values 4 and above count as Normal; 3, zero and negative values all count as Low.
			if (batteryLevelValue > 3)
			{
				return BatteryLevel.High;
			}

			return BatteryLevel.Low;
		}
	}
}
