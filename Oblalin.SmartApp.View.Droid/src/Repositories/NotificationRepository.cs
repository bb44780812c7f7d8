using System.IO;
using System.Linq;
using System.Collections.Generic;

using Android.Content.Res;
using MvvmCross;
using Newtonsoft.Json;

using Oblalin.SmartApp.Core.Services.Notifications;

namespace Oblalin.SmartApp.View.Droid.Repositories
{
    /// <summary>
    /// Repository for my - reacts - notifications
    /// 
    /// It ist assumed, that all used notifications are bundled in one single file.
    /// No runtime changes are foreseen.
    /// </summary>
    public class NotificationRepository : NotificationRepositoryBase
    {
        /// <summary>
        /// The notifications come from a single bundled English asset and are not changed at
        /// runtime.
        /// </summary>
        private readonly AssetManager assetManager;        

        public NotificationRepository(AssetManager assetManager)
        {
            this.assetManager = assetManager;
            Load("Content/Notifications/notificationRepository_en-gb.json");
        }

        public override void Load(string jsonFilePath)
        {
            // If the file is missing, loading is skipped and SetRepository is never called.
            // Checking the directory listing first avoids an exception from Open.
            if(assetManager.List(Path.GetDirectoryName(jsonFilePath))
                .Contains(Path.GetFileName(jsonFilePath)))
            {
                using (var stream = assetManager.Open(jsonFilePath))
                using (var streamReader = new StreamReader(stream))
                {
                    // Read in Repository
                    var repositoryFileContent = streamReader.ReadToEnd();
                    SetRepository(JsonConvert.DeserializeObject<List<Notification>>(repositoryFileContent));
                }
            }
        }


        /// <summary>
        /// Debugs the schedule random notification.
        /// </summary>
        public override void DebugScheduleRandomNotification()
        {
            if(Notifications.Any())
            {
                var dailyLivingNotifications = this.Notifications.Where(x => x.NotificationType == NotificationType.DailyLiving).ToList();
                // Random.Next(0) returns 0, so with no DailyLiving notifications dailyLivingNotifications[0] throws.
                // The Any() check above looks at every type, not only DailyLiving.
                var randomIndex = new System.Random().Next(dailyLivingNotifications.Count);
                // The notification fires ten seconds from now.
                Mvx.IoCProvider.Resolve<INotificationHelper>().ScheduleNotification(dailyLivingNotifications[randomIndex], false, System.DateTime.Now.AddSeconds(10), null);
            }
        }
    }
}
