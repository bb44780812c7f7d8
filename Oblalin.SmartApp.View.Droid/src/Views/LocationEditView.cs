/*
 * OnCreate hides the title bar, inflates the LocationEdit layout and locks the screen to portrait.
 * Back runs the normal back handling, then the view model's close command, then the back
 * transition. Every resume reports the view to tracking.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Oblalin.SmartApp.Core.ViewModels.Locations.Edit;
using Oblalin.SmartApp.View.Droid.Transitions;

namespace Oblalin.SmartApp.View.Droid.Views
{
    /// <summary>
    /// Screen for adding or editing a location; leaving it saves through the close command.
    /// </summary>
    [Activity(Theme = "@style/MaterialTheme", Label = "LocationEditView")]
    public class LocationEditView : BaseActivity
    {
        public new LocationEditViewModel ViewModel => (LocationEditViewModel)base.ViewModel;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The window feature has to be requested before SetContentView adds content, so these
            // two calls must stay in this order.
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.LocationEdit);

            RequestedOrientation = ScreenOrientation.Portrait;
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            ViewModel.CloseCommand.Execute();
            TransitionHelper.OverrideBackTransition(this);
        }

        protected override void OnResume()
        {
            base.OnResume();
            ViewModel.TrackView();
        }
    }
}
