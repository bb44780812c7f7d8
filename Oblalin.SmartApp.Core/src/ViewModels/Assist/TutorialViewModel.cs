/*
 * Backs a get-started screen. Text properties read TextSource on each access. The close command
 * and the tutorial command use the navigation service, which is resolved once in the constructor.
 * The pairing and video commands resolve the web browser task at each tap and open the text found
 * under the bound key. Every command property builds a new command instance each time it is read.
 */
using System;
using System.Windows.Input;
using Oblalin.SmartApp.Core.Services.NaviagationHelper;
using Oblalin.SmartApp.Core.Services.Settings;
using Oblalin.SmartApp.Core.Services.Tracking;
using Oblalin.SmartApp.Core.Services.Tutorials;
using MvvmCross;
using MvvmCross.Localization;
using MvvmCross.Navigation;
using MvvmCross.Commands;
using MvvmCross.Plugin.WebBrowser;

namespace Oblalin.SmartApp.Core.ViewModels.Assist
{
    /// <summary>
    /// Get started screen with pairing, connecting and tutorial entries.
    /// </summary>
    public class TutorialViewModel : ViewModelBase
    {
        private IMvxNavigationService navigationService;

        public TutorialViewModel()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
			ScreenName = TrackScreens.AssistTutorial;
		}

        /// <summary>
        /// Each read creates a new command rather than reusing a cached one. Closing passes this
        /// instance, so the navigation service removes this screen.
        /// </summary>
        public IMvxAsyncCommand CloseCommand => new MvxAsyncCommand(async () =>
        {
            await navigationService.Close(this);
        });

        public string PairingTitleText => TextSource.GetText("Tutorial.PairingTitle");
        /// <summary>
        /// Both video entries share the same "ViewVideo" label.
        /// </summary>
        public string PairingContentText => TextSource.GetText("ViewVideo");
        /// <summary>
        /// The connecting entry uses its own content key instead of the shared ViewVideo label, so
        /// it is text rather than a video link.
        /// </summary>
        public string ConnectingTitleText => TextSource.GetText("Tutorial.ConnectingTitle");
        public string ConnectingContentText => TextSource.GetText("Tutorial.ConnectingContent");
        public string TutorialTitleText => TextSource.GetText("Tutorial.TutorialTitle");
        public string TutorialContentText => TextSource.GetText("Tutorial.TutorialContent");
        public string TutorialVideoTitleText => TextSource.GetText("Tutorial.TutorialVideoTitle");
        public string TutorialVideoContentText => TextSource.GetText("ViewVideo");


        /// <summary>
        /// The bound parameter is a localization key whose text is the address to open.
        /// </summary>
        public ICommand PairingTapCommand =>  new MvxCommand<string>(key =>
        {
	        Mvx.IoCProvider.Resolve<IMvxWebBrowserTask>().ShowWebPage(TextSource.GetText(key));
		});

        public IMvxAsyncCommand TutorialTapCommand => new MvxAsyncCommand(async () => {
            // Opens the assist tutorial slides as a modal.
            await navigationService.Navigate<TutorialSlideViewModel, NavigationParameterTutorialCollectionType>(new NavigationParameterTutorialCollectionType(TutorialCollectionType.AssistTutorial), PresentationHints.Build(PresentationHints.Modal));
        });

		/// <summary>
		/// Works the same as PairingTapCommand: the bound string is looked up as a localization key
		/// and the text found is opened in the browser. The browser task is resolved on every tap.
		/// </summary>
		public ICommand TutorialVideoTapCommand => new MvxCommand<string>(key =>
		{
			Mvx.IoCProvider.Resolve<IMvxWebBrowserTask>().ShowWebPage(TextSource.GetText(key));
		});
	}
}
