/*
 * Holds tutorial data: page items keyed by string, plus lists of string keys grouped by tutorial
 * collection type.
 */
using System.Collections.Generic;

namespace Oblalin.SmartApp.Core.Services.Tutorials
{
    public class TutorialJsonContainer
    {
        public Dictionary<string, TutorialPageItem> Repository { get; set; }
        public Dictionary<TutorialCollectionType, List<string>> Relations { get; set; }
    }
}
