/*
 * UpdateDeviceToken reads the token and the notifications flag from the settings service on every
 * call and turns them into a single provider request. The task it returns is that request, or an
 * already completed task when there is no token, so a caller that awaits it waits for the
 * provider.
 */
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Oblalin.SmartApp.Core.Services.Push;
using Oblalin.SmartApp.Core.Services.Settings;
using PushProvider;

namespace Oblalin.SmartApp.View.Droid.Services
{
    /// <summary>
    /// Registers this device's push token with the push provider while notifications are on, and
    /// unregisters it when they are off. Without a stored token nothing is sent.
    /// </summary>
    public class PushService : IPushService
    {
        private const string PLATFORM = "android";

        private readonly ISettingsService settingsService;
        private readonly PushProviderClient client;

        public PushService(ISettingsService settingsService, PushProviderClient client)
        {
            this.settingsService = settingsService;
            this.client = client;
        }

        public Task UpdateDeviceToken()
        {
            var token = settingsService.PushDeviceToken;
            if (string.IsNullOrEmpty(token))
            {
                return Task.CompletedTask;
            }

            if (settingsService.NotificationsAreEnabled)
            {
                // The locale is the configuration's Java Locale in string form, such as en_US,
                // read from the application context rather than an activity.
                return client.RegisterDevice(new RegisterPushModel
                {
                    token = token,
                    platform = PLATFORM,
                    device = Build.Model,
                    osVersion = Build.VERSION.Release,
                    locale = Application.Context.Resources.Configuration.Locale.ToString()
                });
            }

            return client.UnregisterDevice(new UnRegisterPushModel { token = token, platform = PLATFORM });
        }
    }
}
