/*
 * Navigation argument carrying two read-only flags: whether to go to the paging view after
 * connecting, and whether to show the connection selection view.
 */
namespace Oblalin.SmartApp.Core.Services.Naviagation
{
    public class NavigationParameterGoToView
    {
        public NavigationParameterGoToView(bool shouldGoToPagingViewAfterConnect, bool shouldGoToSelectionConnectionView)
        {
            ShouldGoToPagingViewAfterConnect = shouldGoToPagingViewAfterConnect;
            ShouldGoToSelectionConnectionView = shouldGoToSelectionConnectionView;
        }

        public bool ShouldGoToPagingViewAfterConnect { get; }
        public bool ShouldGoToSelectionConnectionView { get; }
    }
}
