/*
 * Schedules a Notification, optionally with a fireDate and a reference id, and clears all local
 * notifications.
 */
using System;

namespace Oblalin.SmartApp.Core.Services.Notifications
{
	public interface INotificationHelper
	{
		void ScheduleNotification(Notification notification, bool showAlertIfApplicationIsActive = true, DateTime? fireDate = null, string refereceId = null);
		void ClearAllLocalNotifications();
	}
}
