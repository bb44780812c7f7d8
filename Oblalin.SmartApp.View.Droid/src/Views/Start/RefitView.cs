/*
 * Shows the refit screen in portrait with the back key disabled, and clears its view model when
 * the activity is destroyed. Navigation away relies on the layout and the view model.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Text.Method;
using Android.Widget;
using Oblalin.SmartApp.Core.ViewModels.Start;

namespace Oblalin.SmartApp.View.Droid.Views.Start
{
    [Activity(Label = "RefitView", Theme = "@style/MaterialTheme")]
    public class RefitView : BaseActivity
    {
        public new RefitViewModel ViewModel => (RefitViewModel)base.ViewModel;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(Android.Views.WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.Refit);

            RequestedOrientation = ScreenOrientation.Portrait;
        }

        /// <summary>
        /// Empty, so the system back key never closes this screen.
        /// </summary>
        public override void OnBackPressed()
        {
            // Nothing happens here.
        }

        protected override void OnDestroy()
        {
            // Clears the view model before the base teardown runs.
            ViewModel.Clear();
            base.OnDestroy();
        }
    }
}
