using AlveTro.ISoundProcessors;

namespace AlveTro.SoundProcessors
{
	/// <summary>
	/// Sound processor model with the same battery mapping as Averell but a different base class.
	/// </summary>
	internal class Joe : SoundProcessorBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Joe"/> class.
		/// </summary>
		/// <param name="detectInformation">information detected about a sound processor, which we can use to establish a connection.</param>
		internal Joe(IDetectInformation detectInformation)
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
			return new JoeProgram(programNumber, slotNumber, this.OblalinCharacteristics, this);
		}

		/// <summary>
		/// Gets the sound processor battery level from the value that has been read from the sound processor.
		/// </summary>
		/// <param name="batteryLevelValue">The battery level value.</param>
		/// <returns></returns>
		protected override BatteryLevel GetBatteryLevelFromValue(int batteryLevelValue)
		{
			// Values 4 and above count as Normal; everything else counts as Low.
			if (batteryLevelValue > 3)
			{
				return BatteryLevel.High;
			}

			return BatteryLevel.Low;
		}
	}
}
