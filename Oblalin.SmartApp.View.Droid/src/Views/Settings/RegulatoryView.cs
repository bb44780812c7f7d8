/*
 * The activity hides the title before inflating RegulatoryView and fixes portrait orientation.
 * Back finishes the activity, runs the view model's close command and swaps in the back
 * transition. OnResume reports each appearance to tracking.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Oblalin.SmartApp.Core.ViewModels.Settings;
using Oblalin.SmartApp.View.Droid.Transitions;

namespace Oblalin.SmartApp.View.Droid.Views.Settings
{
    /// <summary>
    /// Regulatory information: article number, device identifier, version and manufacturer.
    /// </summary>
    [Activity(Label = "RegulatoryView", Theme = "@style/MaterialTheme")]
    public class RegulatoryView : BaseActivity
    {
        /// <summary>
        /// The cast throws InvalidCastException if this activity is opened with any view model
        /// other than RegulatoryViewModel.
        /// </summary>
        public new RegulatoryViewModel ViewModel => (RegulatoryViewModel)base.ViewModel;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.RegulatoryView);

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
