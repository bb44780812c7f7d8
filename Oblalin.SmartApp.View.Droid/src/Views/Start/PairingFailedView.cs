/*
 * Shows the pairing failure screen with scrollable reference instructions. The back key is
 * disabled, so leaving the screen depends on controls in its layout.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Oblalin.SmartApp.Core.ViewModels.Start;
using Orientation = Android.Widget.Orientation;
using WindowFeatures = Android.Views.WindowFeatures;

namespace Oblalin.SmartApp.View.Droid.Views.Start
{
    [Activity(Label = "PairingFailedView", Theme = "@style/MaterialTheme")]
    public class PairingFailedView : BaseActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.PairingFailed);

            RequestedOrientation = ScreenOrientation.Portrait;

            // Need to use this so user can scroll through instructions
            var referenceTextView = FindViewById<TextView>(Resource.Id.textviewReference);
            // The movement method makes the text view scroll by itself, without needing a
            // surrounding scroll view.
            referenceTextView.MovementMethod = new ScrollingMovementMethod();
        }

        /// <summary>
        /// Leaving the override empty swallows the back key instead of finishing the activity.
        /// </summary>
        public override void OnBackPressed()
        {
            // Nothing happens here.
        }
    }
}
