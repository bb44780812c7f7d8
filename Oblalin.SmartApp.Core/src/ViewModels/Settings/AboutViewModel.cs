/*
 * Supplies the About settings screen with its HTML body and base URL, both fetched from the HTML
 * content handler each time they are read, and closes the screen through the navigation service.
 * The constructor resolves both services from the IoC container and tags the screen for tracking.
 */
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.ContentHandler;
using Oblalin.SmartApp.Core.Services.Tracking;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace Oblalin.SmartApp.Core.ViewModels.Settings
{
    public class AboutViewModel : ViewModelBase
    {
        private IMvxNavigationService navigationService;
        private IHtmlContentHandler contentHandler;

        public AboutViewModel()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            contentHandler = Mvx.IoCProvider.Resolve<IHtmlContentHandler>();
            ScreenName = TrackScreens.About;
        }

        public IMvxAsyncCommand CloseCommand
        {
            get
            {
                return new MvxAsyncCommand(
                    async () =>
                    {
                        await navigationService.Close(this);
                    });
            }
        }

        /// <summary>
        /// Always asks for the Default content setting, so the About text does not change with the
        /// active content setting.
        /// </summary>
        public string HtmlContent => contentHandler.HtmlContentFor(Services.ContentHandler.HtmlContentType.About, ContentSetting.Default);

        public string BaseUrl => contentHandler.BaseUrlFor(Services.ContentHandler.HtmlContentType.About);
    }
}
