/*
 * Notification subjects; low battery has separate left, right and both members, and location has
 * enter and exit.
 */
namespace Oblalin.SmartApp.Core.Services.Notifications
{
    public enum NotificationType
    {
        Unknown,
        DailyLiving,
        DeviceConnected,
        DeviceDisconnected,
        DeviceLowBatteryLeft,
        DeviceLowBatteryRight,
        DeviceLowBatteryBoth,
        LocationEnter,
        LocationExit
    }
}
