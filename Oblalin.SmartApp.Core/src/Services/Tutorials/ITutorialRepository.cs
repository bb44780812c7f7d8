/*
 * Returns the list of tutorial pages for a collection type.
 */
using System.Collections.Generic;

namespace Oblalin.SmartApp.Core.Services.Tutorials
{
	public interface ITutorialRepository
	{	
		List<ITutorialPageItem> GetTutorialCollection(TutorialCollectionType collectionType);
	}
}
