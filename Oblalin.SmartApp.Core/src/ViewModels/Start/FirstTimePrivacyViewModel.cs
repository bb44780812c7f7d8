using System;
using System.Windows.Input;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.ContentHandler;
using Oblalin.SmartApp.Core.Services.Settings;
using Oblalin.SmartApp.Core.Services.Tracking;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.WebBrowser;

namespace Oblalin.SmartApp.Core.ViewModels.Start
{
    /// <summary>
    /// First screen of the first-run flow, where the user chooses whether usage data is shared; in
    /// settings mode it shows the same choice without the submit button.
    /// </summary>
    public class FirstTimePrivacyViewModel : ViewModelBase
    {
        private readonly IHtmlContentHandler contentHandler;
        private readonly IMvxNavigationService navigationService;
        private readonly ISettingsService settingsService;
        private readonly ITrackingService trackingService;
        private IMvxAsyncCommand goToNextViewCommand;
        private bool trackingEnabled;
        private bool sendDiagnosticsAndUsageSetByUser;
        private bool isFirstTimeUse;

        public FirstTimePrivacyViewModel()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            contentHandler = Mvx.IoCProvider.Resolve<IHtmlContentHandler>();
            settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();
            trackingService = Mvx.IoCProvider.Resolve<ITrackingService>();

            // On a later visit the stored choice is shown; on the first run the choice starts off
            // and is not yet marked as set by the user.
            if (settingsService.UserHasSelectedShareInformation)
            {
                // Going through the setter writes the value back to settings and the tracking
                // service and marks it as user-set, even though it was only restored.
                TrackingEnabled = settingsService.GoogleAnalyticsAreEnabled;
                IsFirstTimeUse = false;
                ScreenName = TrackScreens.Privacy;
            }
            else
            {
                // The setter persists false and disables tracking straight away, so nothing is
                // tracked before the user decides; it also sets SendDiagnosticsAndUsageSetByUser,
                // which the next line resets.
                TrackingEnabled = false;
                SendDiagnosticsAndUsageSetByUser = false;
                IsFirstTimeUse = true;
                ScreenName = TrackScreens.FirstTimePrivacy;
            }
        }

        /// <summary>
        /// Gets the html content to be displayed.
        /// </summary>
        public string HtmlContent
        {
            get { return contentHandler.HtmlContentFor(HtmlContentType.Privacy, ContentSetting.Default); }
        }

        /// <summary>
        /// Gets the base url for the to be displayed html content.
        /// </summary>
        public string BaseUrl
        {
            get { return contentHandler.BaseUrlFor(HtmlContentType.Privacy); }
        }

        public IMvxAsyncCommand CloseCommand
        {
            get { return new MvxAsyncCommand(async () => await navigationService.Close(this)); }
        }

        public IMvxAsyncCommand GoToNextViewCommand
        {
            get { return goToNextViewCommand ?? (goToNextViewCommand = new MvxAsyncCommand(async () =>
            {
                // Writes the choice again and only then records that a choice was made, so
                // UserHasSelectedShareInformation is never true without a stored value.
                settingsService.GoogleAnalyticsAreEnabled = TrackingEnabled;
                trackingService.DisableTracking = !TrackingEnabled;
                settingsService.UserHasSelectedShareInformation = true;
                // The privacy screen stays on the stack; only later screens close themselves.
                await navigationService.Navigate<FirstTimeCustomerServiceViewModel>();
            })); }
        }

        /// <summary>
        /// Gets the privacy button command
        /// </summary>
        public ICommand PrivacyButtonTapCommand
        {
            get
            {
                // The parameter is a localization key such as PrivacyLink, resolved to the current
                // language's link before it is opened.
                return new MvxCommand<string>(key => Mvx.IoCProvider.Resolve<IMvxWebBrowserTask>().ShowWebPage(TextSource.GetText(key)));
            }
        }

        /// <summary>
        /// Gets the privacy link text
        /// </summary>
        public string PrivacyLinkText
        {
            get { return TextSource.GetText("Privacy.Link.Text"); }
        }

        /// <summary>
        /// Gets the privacy link string
        /// </summary>
        public string PrivacyLink
        {
            // A key, not a URL; it is meant to be passed as the parameter to
            // PrivacyButtonTapCommand.
            get { return "Privacy.Link"; }
        }

        /// <summary>
        /// Gets the agree to send text
        /// </summary>
        public string AgreeSendDiagnosticsAndUsageText
        {
            get { return TextSource.GetText("Privacy.Send"); }
        }

        /// <summary>
        /// Gets the disagree to send text
        /// </summary>
        public string DisagreeSendDiagnosticsAndUsageText
        {
            get { return TextSource.GetText("Privacy.DoNotSend"); }
        }

        /// <summary>
        /// Gets the submit button text
        /// </summary>
        public string DiagnosticsAndUsageSubmitText
        {
            get { return TextSource.GetText("Privacy.Submit"); }
        }

        /// <summary>
        /// Gets or sets the tracking enabled boolean
        /// </summary>
        public bool TrackingEnabled
        {
            get { return trackingEnabled; }
            // Every change is applied to settings and tracking straight away, so in settings mode
            // no submit step is needed. No property change is raised for TrackingEnabled itself.
            set
            {
                settingsService.GoogleAnalyticsAreEnabled = value;
                trackingService.DisableTracking = !value;
                trackingEnabled = value;
                // Marks that a choice exists; the first-run layout can rely on this, since it
                // starts false there.
                SendDiagnosticsAndUsageSetByUser = true;
            }
        }

        /// <summary>
        /// Gets or sets a boolean wheather the user has selected if sending usage data is allowed
        /// </summary>
        public bool SendDiagnosticsAndUsageSetByUser
        {
            get { return sendDiagnosticsAndUsageSetByUser; }
            set
            {
                sendDiagnosticsAndUsageSetByUser = value;
                RaisePropertyChanged(() => SendDiagnosticsAndUsageSetByUser);
            }
        }

        /// <summary>
        /// Get the var with information about if it's the first time the view is being used
        /// </summary>
        public bool IsFirstTimeUse
        {
            get
            {
                return isFirstTimeUse;
            }
            private set
            {
                isFirstTimeUse = value;
                RaisePropertyChanged(() => IsFirstTimeUse);
            }
        }

        /// <summary>
        /// Get the var with information about if the header should be visible
        /// </summary>
        public bool IsHeaderVisible
        {
            get { return !IsFirstTimeUse; }
        }

        /// <summary>
        /// Get the var with information about if the submit button should be visible
        /// </summary>
        public bool IsSubmitButtonVisible
        {
            // Only the first run needs explicit submission, because in settings mode the toggle
            // takes effect on change.
            get { return IsFirstTimeUse;  }
        }
    }
}
