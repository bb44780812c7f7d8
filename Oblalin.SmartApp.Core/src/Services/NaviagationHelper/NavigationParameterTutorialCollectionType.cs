/*
 * Navigation argument carrying the TutorialCollectionType a view should use, fixed at construction
 * and read-only afterwards.
 */
using Oblalin.SmartApp.Core.Services.Tutorials;

namespace Oblalin.SmartApp.Core.Services.NaviagationHelper
{
    public class NavigationParameterTutorialCollectionType
    {
        public NavigationParameterTutorialCollectionType(TutorialCollectionType collectionType)
        {
            CollectionType = collectionType;
        }

        public TutorialCollectionType CollectionType { get; }
    }
}
