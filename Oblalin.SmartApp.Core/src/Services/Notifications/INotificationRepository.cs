/*
 * Provides the Notification list and lookup by id, plus scheduling of daily-living notifications
 * and one random debug notification.
 */
using System.Collections.Generic;

namespace Oblalin.SmartApp.Core.Services.Notifications
{
	public interface INotificationRepository
	{
        IList<Notification> Notifications { get; }
        Notification GetById(string id);

        void ScheduleDailyLivingNotifications();
        void DebugScheduleRandomNotification();
    }
}
