/*
 * A bare list entry for the location row interface, holding only a settable name and id.
 */
using MvvmCross.ViewModels;

namespace Oblalin.SmartApp.Core.ViewModels.Programs.Edit
{
    public class LocationListItemGroup : MvxViewModel, ILocationListItem
    {
        public string Name { get; set; }

        public string Id { get; set; }
    }
}
