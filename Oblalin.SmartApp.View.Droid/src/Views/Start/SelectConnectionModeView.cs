/*
 * Shows the connection mode choice in portrait. The back key does nothing here, and the screen is
 * reported to tracking each time it resumes. Leaving the screen therefore depends on the layout's
 * controls bound to the view model.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Oblalin.SmartApp.Core.ViewModels.Start;
using Orientation = Android.Widget.Orientation;
using WindowFeatures = Android.Views.WindowFeatures;

namespace Oblalin.SmartApp.View.Droid.Views.Start
{
    [Activity(Label = "SelectConnectionModeView", Theme = "@style/MaterialTheme")]
    public class SelectConnectionModeView : BaseActivity
    {
        public new SelectConnectionModeViewModel ViewModel => (SelectConnectionModeViewModel)base.ViewModel;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.SelectConnectionModeLayout);

            RequestedOrientation = ScreenOrientation.Portrait;
        }

        /// <summary>
        /// Empty, so this screen cannot be closed with the back key.
        /// </summary>
        public override void OnBackPressed()
        {
            // Nothing happens here.
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Runs on every resume, so returning from a later screen counts as another view.
            ViewModel.TrackView();
        }
    }
}
