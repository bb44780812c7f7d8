/*
 * Holds tutorial pages by id and, for each collection type, a list of page ids, and returns a
 * collection's pages filtered by the current content setting. Load is an empty hook; pages and
 * relations arrive through SetRepositoryAndRelations, which also translates titles and
 * descriptions in place. GetTutorialCollection needs that call first, because both dictionaries
 * are null until then.
 */
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Localization;
using Oblalin.SmartApp.Core.Services.Connection;
using Oblalin.SmartApp.Core.Services.Settings;
using MvvmCross;
namespace Oblalin.SmartApp.Core.Services.Tutorials
{
    public class TutorialRepositoryBase : ITutorialRepository
    {
        private ISettingsService settingService;
        private Dictionary<string, TutorialPageItem> internalRepository;
        private Dictionary<TutorialCollectionType, List<string>> collectionTypeRelations;

        public TutorialRepositoryBase()
        {
            // Resolved at construction, so the IoC container must already hold an
            // ISettingsService.
            settingService = Mvx.IoCProvider.Resolve<ISettingsService>();
        }

        public virtual void Load(string jsonFilePath)
        {
        }

        public void SetRepositoryAndRelations(Dictionary<string, TutorialPageItem> repository, Dictionary<TutorialCollectionType, List<string>> collectionRelations)
        {
            internalRepository = repository;
            collectionTypeRelations = collectionRelations;

            TranslateTutorials();
        }

        public List<ITutorialPageItem> GetTutorialCollection(TutorialCollectionType collectionType)
        {
            var contentType = settingService.GetContentSetting();
            var tutorialCollection = new List<ITutorialPageItem>();

            if (collectionTypeRelations.ContainsKey(collectionType))
            {
                foreach (var pageId in collectionTypeRelations[collectionType])
                {
                    // An id that is missing from the pages throws KeyNotFoundException. Page order
                    // follows the relation list, and an unknown collection type gives an empty
                    // list.
                    tutorialCollection.Add(internalRepository[pageId]);
                }
            }

            return tutorialCollection
                   .Where(t => t.AvailableFor.Any(a => a == contentType))
                   .ToList();
        }

        private void TranslateTutorials()
        {
            // Texts come from the Common resource of the general localization namespace; an empty
            // key leaves the current text unchanged.
            var languageBinder = new MvxLanguageBinder(Constants.LocalizationGeneralNamespace, "Common");
            foreach (var tutorial in internalRepository.Values)
            {
                if (!string.IsNullOrEmpty(tutorial.TitleKey))
                {
                    tutorial.TitleText = languageBinder.GetText(tutorial.TitleKey);
                }

                if (!string.IsNullOrEmpty(tutorial.DescriptionKey))
                {
                    tutorial.DescriptionText = languageBinder.GetText(tutorial.DescriptionKey);
                }
            }
        }
    }
}
