using System;
using System.Windows.Input;
using Oblalin.SmartApp.Core.Services.Settings;
using Oblalin.SmartApp.Core.Services.Tracking;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.WebBrowser;

namespace Oblalin.SmartApp.Core.ViewModels.Start
{
    /// <summary>
    /// Second screen of the first-run flow, also reachable later from settings; the stored
    /// "reviewed" flag decides which of the two layouts it shows.
    /// </summary>
    public class FirstTimeCustomerServiceViewModel : ViewModelBase
    {
        private bool isFirstTimeUse;
        private readonly IMvxNavigationService navigationService;
        private readonly ISettingsService settingsService;
        private IMvxAsyncCommand goToNextViewCommand;

        public FirstTimeCustomerServiceViewModel()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();
            // The flag is read once at construction, so setting it in GoToNextViewCommand does not
            // change this instance's IsFirstTimeUse.
            if (!settingsService.UserReviewedCustomerService)
            {
                IsFirstTimeUse = true;
                ScreenName = TrackScreens.FirstTimeCustomerService;
            }
            else
            {
                IsFirstTimeUse = false;
                ScreenName = TrackScreens.CustomerService;
            }
        }

        /// <summary>
        /// Gets the customer service button text
        /// </summary>
        public string CustomerServiceButtonText
        {
            get { return TextSource.GetText("CustomerService.Button.Description"); }
        }

        /// <summary>
        /// Gets the customer service title text
        /// </summary>
        public string CustomerServiceTitleText
        {
            get { return TextSource.GetText("CustomerService.Title"); }
        }

        /// <summary>
        /// Gets the customer service description text
        /// </summary>
        public string CustomerServiceDescriptionText
        {
            get { return TextSource.GetText("CustomerService.Text"); }
        }

        /// <summary>
        /// Get the customer service help text
        /// </summary>
        public string CustomerServiceHelpText
        {
            get { return TextSource.GetText("CustomerService.Help"); }
        }

        /// <summary>
        /// Returns the localization key rather than the text; the tap command resolves it to the
        /// link when executed.
        /// </summary>
        public string CustomerServiceLinkIos
        {
            get { return "CustomerService.ButtonIos.Link"; }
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
        /// Gets the customer service tap command
        /// </summary>
        public ICommand CustomerServiceTapCommand
        {
            get
            {
                // The parameter is a localization key, not a URL, so each language can open its
                // own page. A new command object is returned on every read.
                return new MvxCommand<string>(key => Mvx.IoCProvider.Resolve<IMvxWebBrowserTask>().ShowWebPage(TextSource.GetText(key)));
            }
        }

        public IMvxAsyncCommand GoToNextViewCommand
        {
            get
            {
                // Cached so repeated reads and the swipe handler share one command instance.
                return goToNextViewCommand ?? (goToNextViewCommand = new MvxAsyncCommand(async () =>
                {
                    // Marked reviewed before navigating, so the screen counts as seen even if
                    // navigation fails.
                    settingsService.UserReviewedCustomerService = true;
                    await navigationService.Navigate<FirstTimeJoinCallanoFamilyViewModel>();
                    // Closed only after the next screen is shown, so the stack never runs empty
                    // between the two.
                    await CloseCommand.ExecuteAsync();
                }));
            }
        }

        public IMvxAsyncCommand CloseCommand
        {
            get { return new MvxAsyncCommand(async () => { await navigationService.Close(this); }); }
        }

        /// <summary>
        /// Executes action based on if its first time or not
        /// </summary>
        public void OnLanguageDependentHorizontalSwipe()
        {
            if (IsFirstTimeUse)
            {
                // Swiping only advances during the first run; in the settings layout it does
                // nothing.
                GoToNextViewCommand.Execute(); // Go to next view on swipe
            }
        }

        /// <summary>
        /// Get the var with information about if the header should be visible
        /// </summary>
        public bool IsHeaderVisible
        {
            // The header shows only in settings mode, while the arrow and help text show only in
            // first-run mode, so exactly one of the two is visible.
            get { return !IsFirstTimeUse; }
        }

        /// <summary>
        /// Get the var with information about if the arrow and the help text should be visible
        /// </summary>
        public bool IsArrowAndHelpTextVisible
        {
            get { return IsFirstTimeUse; }
        }
    }
}
