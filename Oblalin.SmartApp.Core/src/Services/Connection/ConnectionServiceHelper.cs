using System.Collections.Generic;
using System.Linq;
using AlveTro.ISoundProcessors;
using Audiology.General;
using Oblalin.SmartApp.Core.Services.Programs;

namespace Oblalin.SmartApp.Core.Services.Connection
{
    internal static class ConnectionServiceHelper
    {
        /// <summary>
        /// Looks up both Left and Right entries, so the dictionary must hold a device for each side
        /// or the indexer throws.
        /// </summary>
        public static bool IsAnySoundProcessorInLiveListenMode(Dictionary<Side, IConnectionDevice> devices)
        {
            var sides = new[] { Side.Left, Side.Right };
            return sides.Any(side => IsSoundProcessorInLiveListenMode(devices[side]));
        }

        public static bool IsSoundProcessorInLiveListenMode(IConnectionDevice device)
        {
            // A device only counts as live-listening while it is also available.
            return device.Available && device.IsInLiveListenMode;
        }

        /// <summary>
        /// BilateralSync stores one shared program set under Both; otherwise a Left device maps to
        /// Left and a device on any other side maps to Right.
        /// </summary>
        public static ProgramSide GetProgramSideForDevice(IConnectionDevice device, ConnectionMode connectionMode)
        {
            if (connectionMode == ConnectionMode.BilateralSync)
            {
                return ProgramSide.Both;
            }
            if (device.Side == Side.Left)
            {
                return ProgramSide.Left;
            }
            return ProgramSide.Right;
        }
    }
}
