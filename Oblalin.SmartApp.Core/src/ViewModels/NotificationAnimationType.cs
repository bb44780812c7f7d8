/*
 * UI animation requests that show or hide notifications and the connection, battery and streaming
 * bars, plus a location-changed prompt.
 */
namespace Oblalin.SmartApp.Core.ViewModels
{
	public enum NotificationAnimationType
	{
		Unknown,
		ShowNotification,
		HideNotification,
		ShowConnectedBar,
		ShowDisconnectedBar,
		ShowBatteryWarningBar,
		HideBatteryWarningBar,
        ShowBar,
        HideBar,
	    ShowLocationChangedPrompt,
        ShowStreamingBar,
        HideStreamingBar
	}
}
