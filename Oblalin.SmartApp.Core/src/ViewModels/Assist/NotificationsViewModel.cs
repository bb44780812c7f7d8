/*
 * Shows the daily-living notifications that apply to the user's devices and lets the user close
 * the screen. The list is filtered on each read by notification type and by the content setting
 * from the settings service.
 */
namespace Oblalin.SmartApp.Core.ViewModels.Assist
{
    using System.Collections.Generic;
    using System.Linq;
    using Oblalin.SmartApp.Core.Services.Notifications;
    using Oblalin.SmartApp.Core.Services.Settings;
    using Oblalin.SmartApp.Core.Services.Tracking;
    using MvvmCross;
    using MvvmCross.Commands;
    using MvvmCross.Navigation;

    public class NotificationsViewModel : ViewModelBase
    {
        private INotificationRepository notificationRepository;
        private ISettingsService settingsService;
        private IMvxNavigationService navigationService;

        public NotificationsViewModel()
            : base()
        {
            this.navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            this.notificationRepository = Mvx.IoCProvider.Resolve<INotificationRepository>();
            this.settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();

            this.ScreenName = TrackScreens.AssistNotifications;
        }

        /// <summary>
        /// Recomputed on every read: a new list holds the daily-living notifications whose
        /// AvailableFor contains the current content setting, and it is empty when none match.
        /// </summary>
        public IList<Notification> Notifications
        {
            get
            {
                var deviceContentType = this.settingsService.GetContentSetting();
                return this.notificationRepository.Notifications.Where(n => n.NotificationType == NotificationType.DailyLiving && n.AvailableFor.Any(t => t == deviceContentType)).ToList();
            }
        }

        public IMvxAsyncCommand CloseCommand
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    await this.navigationService.Close(this);
                });
            }
        }
    }
}
