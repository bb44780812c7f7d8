/*
 * View model for one tutorial page: text keys and translated texts, an image name, an optional
 * video key and the content settings the page is shown for.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Audiology.General;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.WebBrowser;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.ViewModels;
namespace Oblalin.SmartApp.Core.Services.Tutorials
{
    public class TutorialPageItem : ViewModelBase, ITutorialPageItem
    {
        public string TitleText { get; set; }

        public string TitleKey { get; set; }

        public string DescriptionText { get; set; }

        public string DescriptionKey { get; set; }

        public string ImageName { get; set; }

        public string VideoKey { get; set; }

        public List<ContentSetting> AvailableFor { get; set; }

        /// <summary>
        /// True when there is no VideoKey or when that key translates to an empty text.
        /// </summary>
        public bool PlayVideoHidden => string.IsNullOrEmpty(VideoKey) || string.IsNullOrEmpty(TextSource.GetText(VideoKey));

        /// <summary>
        /// Builds a new command on each read. When executed, it resolves the web browser task from
        /// the IoC container and opens the text found for VideoKey as a web page.
        /// </summary>
        public ICommand PlayVideoTapCommand => new MvxCommand(() => Mvx.IoCProvider.Resolve<IMvxWebBrowserTask>().ShowWebPage(TextSource.GetText(VideoKey)));

        public TutorialPageType PageType => TutorialPageType.Common;
    }
}
