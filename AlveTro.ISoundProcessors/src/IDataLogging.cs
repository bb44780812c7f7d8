using System.Collections.Generic;

namespace AlveTro.ISoundProcessors
{
    public interface IDataLogging
    {
        /// <summary>
        /// Gets the number of hours that sound processor has been logged to not be in mute mode.
        /// </summary>
        float LoggedTotalUsageInHours { get; }

        /// <summary>
        /// Gets the number of hours that each program has been logged to not be in mute mode. 
        /// The data is available with program numbers as keys and the logged number of hours for the program as the value.
        /// </summary>
        IReadOnlyDictionary<int, float> LoggedUsagePerProgramInHours { get; }

        /// <summary>
        /// When this is false, the usage figures above are not backed by read data.
        /// </summary>
        bool IsAvailable { get; }
    }
}
