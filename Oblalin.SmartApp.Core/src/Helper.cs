/*
 * Decides whether the left or right side view appears. A side counts as present when its device is
 * available, or when a serial is stored for it and the connection mode is Bilateral or
 * BilateralSync.
 */
using Audiology.General;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Settings;

namespace Oblalin.SmartApp.Core
{
    public static class Helper
    {
        public static bool SideShouldBeDisplayed(Side side, IConnectionService connectionService, ISettingsService settingsService)
        {
            switch (side)
            {
                case Side.Right:
                    if (SideViewInformationIsPresent(side, connectionService, settingsService))
                    {
                        return true;
                    }
                    else if (!SideViewInformationIsPresent(Side.Left, connectionService, settingsService))
                    {
                        return true;
                    }
                    return false;
                case Side.Left:
                    return SideViewInformationIsPresent(side, connectionService, settingsService);
            }

            // Reached for any side other than Left or Right, such as Unknown, so that side is
            // never shown.
            return false;
        }

        static bool SideViewInformationIsPresent(Side side, IConnectionService connectionService, ISettingsService settingsService)
        {
            string serialNumber = (side == Side.Left) ? settingsService.SerialLeftSide : settingsService.SerialRightSide;

            return   connectionService.Devices[side].Available ||
              (!string.IsNullOrEmpty(serialNumber) && (connectionService.ConnectionMode == ConnectionMode.BilateralSync || connectionService.ConnectionMode == ConnectionMode.Bilateral));
        }
    }
}
