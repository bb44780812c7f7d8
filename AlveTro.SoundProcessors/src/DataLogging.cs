/*
 * Holds a fixed data-logging result: whether logging is available, the total logged hours and the
 * hours per program number.
 */
using AlveTro.ISoundProcessors;

namespace AlveTro.SoundProcessors
{
	public class DataLogging : IDataLogging
	{
		public DataLogging(bool isAvailable, float loggedTotalUsageInHours, System.Collections.Generic.IReadOnlyDictionary<int, float> loggedUsagePerProgramInHours)
		{
			IsAvailable = isAvailable;
			LoggedTotalUsageInHours = loggedTotalUsageInHours;
			// The total is stored as given and is never checked against the per-program values.
			LoggedUsagePerProgramInHours = loggedUsagePerProgramInHours;
		}

		public float LoggedTotalUsageInHours { get; }

		public System.Collections.Generic.IReadOnlyDictionary<int, float> LoggedUsagePerProgramInHours { get; }

		public bool IsAvailable { get; }
	}
}
