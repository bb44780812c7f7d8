/*
 * Holds the app's notifications in a list handed over through SetRepository, which also translates
 * each one, and schedules the daily-living ones as local notifications. Load and
 * DebugScheduleRandomNotification do nothing here and are left for subclasses to override.
 * Notifications, GetById and scheduling all read the list set by SetRepository, so it must be
 * called first.
 */
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Settings;
using MvvmCross;
using MvvmCross.Localization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Oblalin.SmartApp.Core.Services.Notifications
{
    public abstract class NotificationRepositoryBase : INotificationRepository
    {
        private List<Notification> internalRepository;

        public virtual void Load(string jsonFilePath)
        {
            
        }

        public void ScheduleDailyLivingNotifications()
        {
            var notificationHelper = Mvx.IoCProvider.Resolve<INotificationHelper>();
            var settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();

            var deviceContentType = settingsService.GetContentSetting();

            notificationHelper.ClearAllLocalNotifications();
            // Only notifications available for the current content setting are scheduled, at noon
            // and two days apart: the first today at 12:00, the next at 12:00 two days later, and
            // so on.
            var currentNotificationDate = DateTime.Today.Date.AddHours(12);
            foreach (var notification in Notifications.Where(n => (n.NotificationType == NotificationType.DailyLiving && n.AvailableFor.Any(t => t == deviceContentType))))
            {
                notificationHelper.ScheduleNotification(notification, false, currentNotificationDate);
                currentNotificationDate = currentNotificationDate.AddDays(2);
            }
        }

        public virtual void DebugScheduleRandomNotification()
        {
           
        }

        public IList<Notification> Notifications => internalRepository;

        /// <summary>
        /// SingleOrDefault returns null for an unknown id and throws if two notifications share
        /// that id.
        /// </summary>
        public Notification GetById(string id) => internalRepository.SingleOrDefault(x => x.Id == id);

        public void SetRepository(List<Notification> repo)
        {
            // Stores the caller's list itself, not a copy, so translation changes the caller's
            // notification objects.
            internalRepository = repo;
            TranslateNotifications();
        }

        private void TranslateNotifications()
        {
            var languageBinding = new MvxLanguageBinder(Constants.LocalizationGeneralNamespace, "Common");
            foreach (var notification in internalRepository)
            {
                notification.Translate(languageBinding);
            }
        }

        protected NotificationRepositoryBase()
        {
        }
    }
}
