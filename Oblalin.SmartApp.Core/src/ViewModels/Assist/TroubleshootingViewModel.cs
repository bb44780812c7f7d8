/*
 * Supplies the troubleshooting screen with HTML content and its base URL from the content handler
 * and closes itself on command. The content is chosen by the content setting in settings.
 */
using Oblalin.SmartApp.Core.Services.ContentHandler;
using MvvmCross.Navigation;
using MvvmCross;
using Oblalin.SmartApp.Core.Services.Settings;
using MvvmCross.Localization;
using MvvmCross.Commands;
using Oblalin.SmartApp.Core.Services.Programs;
using Oblalin.SmartApp.Core.Services.Tracking;
using Audiology.General;

namespace Oblalin.SmartApp.Core.ViewModels.Assist
{
    public class TroubleshootingViewModel : ViewModelBase
    {
        private IMvxNavigationService navigationService;
        private IHtmlContentHandler contentHandler;
        private ISettingsService settingsService;

        public TroubleshootingViewModel()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            contentHandler = Mvx.IoCProvider.Resolve<IHtmlContentHandler>();
            settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();
			ScreenName = TrackScreens.AssistTroubleshooting;
		}

        public IMvxAsyncCommand CloseCommand => new MvxAsyncCommand(async () =>
        {
            await navigationService.Close(this);
        });

        /// <summary>
        /// Fetched again on every read, so a changed content setting takes effect on the next
        /// binding.
        /// </summary>
        public string HtmlContent => contentHandler.HtmlContentFor(HtmlContentType.Troubleshooting, settingsService.GetContentSetting());
        public string BaseUrl => contentHandler.BaseUrlFor(HtmlContentType.Troubleshooting);
    }
}
