using System.Collections.Generic;
using Oblalin.SmartApp.Core.Services.NaviagationHelper;
using Oblalin.SmartApp.Core.Services.Settings;
using Oblalin.SmartApp.Core.Services.Tutorials;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Oblalin.SmartApp.Core.ViewModels.Assist
{
    /// <summary>
    /// Shows one tutorial collection as slides. Navigation calls Prepare first to store the
    /// collection type, and the pages are fetched from the tutorial repository on first read. After
    /// that the list is cached for later reads.
    /// </summary>
    public class TutorialSlideViewModel : ViewModelBase<NavigationParameterTutorialCollectionType>
    {
        List<ITutorialPageItem> tutorialPages;
        TutorialCollectionType collectionType;
        IMvxNavigationService navigationService;

        public TutorialSlideViewModel()
        {
            navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
        }

        /// <summary>
        /// Must run before TutorialPages is first read; otherwise the default collection type is
        /// loaded and cached.
        /// </summary>
        public override void Prepare(NavigationParameterTutorialCollectionType parameter)
        {
            collectionType = parameter.CollectionType;
        }

        public List<ITutorialPageItem> TutorialPages
        {
            get
            {
                // A null result from the repository is not cached, so the next read asks again.
                if (tutorialPages != null)
                {
                    return tutorialPages;
                }

                var horizontalTutorialrepository = Mvx.IoCProvider.Resolve<ITutorialRepository>();
                tutorialPages = horizontalTutorialrepository.GetTutorialCollection(collectionType);
                return tutorialPages;
            }
        }

        public IMvxAsyncCommand CloseCommand => new MvxAsyncCommand(async () =>
        {
            await navigationService.Close(this);
        });
    }
}
