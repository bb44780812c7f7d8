/*
 * Origin of a notification message; Unknown is zero and the default.
 */
namespace Oblalin.SmartApp.Core.Services.Notifications
{
    public enum NotificationMessageType
    {
        Unknown,
        DailyLiving,
        RegionEnter,
        RemoteNotification
    }
}
