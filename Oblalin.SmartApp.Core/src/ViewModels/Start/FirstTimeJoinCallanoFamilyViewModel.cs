using System;
using System.Windows.Input;
using Oblalin.SmartApp.Core.Services.Settings;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.WebBrowser;

namespace Oblalin.SmartApp.Core.ViewModels.Start
{
    /// <summary>
    /// Third screen of the first-run flow, also opened from settings; the "reviewed" flag read at
    /// construction picks the layout.
    /// </summary>
    public class FirstTimeJoinCallanoFamilyViewModel : ViewModelBase
    {
        private bool isFirstTimeUse;
        private readonly IMvxNavigationService navigationService;
        private readonly ISettingsService settingsService;
        private IMvxAsyncCommand goToNextViewCommand;

        public FirstTimeJoinCallanoFamilyViewModel()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();
            if (!settingsService.UserReviewedCallanoFamily)
            {
                IsFirstTimeUse = true;
                ScreenName = "First time Callano Family";
            }
            else
            {
                IsFirstTimeUse = false;
                ScreenName = "Callano Family";
            }
        }

        /// <summary>
        /// Gets the Join the callano family button text
        /// </summary>
        public string JoinCallanoFamilyText
        {
            get { return TextSource.GetText("CallanoFamily.Title"); }
        }

        /// <summary>
        /// Gets the Callano family description text
        /// </summary>
        public string CallanoFamilyDescriptionText
        {
            get { return TextSource.GetText("CallanoFamily.Description"); }
        }

        /// <summary>
        /// Gets the Learn more text
        /// </summary>
        public string LearnMoreText
        {
            get { return TextSource.GetText("CallanoFamily.Button.Description"); }
        }

        /// <summary>
        /// Gets the Learn more via assist text
        /// </summary>
        public string LearnMoreViaAssistText
        {
            get { return TextSource.GetText("CallanoFamily.Help"); }
        }

        /// <summary>
        /// A localization key handed to LearnMoreTapCommand, which looks up the link for the
        /// current language.
        /// </summary>
        public string CallanoFamilyLinkIos
        {
            get { return "CallanoFamily.ButtonIos.Link"; }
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

        public ICommand LearnMoreTapCommand
        {
            get
            {
                // Resolves the key passed as the parameter to localized text and opens it in the
                // browser; a new command object is built on each read.
                return new MvxCommand<string>(key => Mvx.IoCProvider.Resolve<IMvxWebBrowserTask>().ShowWebPage(TextSource.GetText(key)));
            }
        }

        public IMvxAsyncCommand GoToNextViewCommand
        {
            get
            {
                // Cached so the swipe handler and bindings execute the same instance.
                return goToNextViewCommand ?? (goToNextViewCommand = new MvxAsyncCommand(async () =>
                {
                    // Set before navigating, so leaving this screen always counts as reviewed.
                    settingsService.UserReviewedCallanoFamily = true;
                    // Unlike the previous screen, this one does not close itself; the "MAIN"
                    // presentation hint is passed along to the presenter.
                    await navigationService.Navigate<SelectConnectionModeViewModel>(PresentationHints.Build(PresentationHints.Main));
                }));
            }
        }

        public IMvxAsyncCommand CloseCommand
        {
            get
            {
                return new MvxAsyncCommand(async () => await navigationService.Close(this));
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
        /// Get the var with information about if the arrow and the help text should be visible
        /// </summary>
        public bool IsArrowAndHelpTextVisible
        {
            get { return IsFirstTimeUse; }
        }

        /// <summary>
        /// Executes action based on if its first time or not
        /// </summary>
        public void OnLanguageDependentHorizontalSwipe()
        {
            if (IsFirstTimeUse)
            {
                // Only advances on the first run; in settings mode the swipe is ignored.
                GoToNextViewCommand.Execute();
            }
        }
    }
}
