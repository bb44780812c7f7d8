/*
 * OnCreate removes the title bar and sets the SettingsView layout in portrait. Pressing back
 * finishes the screen, runs the close command and overrides the exit animation. Each return to the
 * foreground is tracked through the view model.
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
    /// Settings screen: demo mode, usage data, notifications, unpairing and the information pages.
    /// </summary>
    [Activity(Label = "SettingsView", Theme = "@style/MaterialTheme")]
    public class SettingsView : BaseActivity
    {
        public new SettingsViewModel ViewModel => (SettingsViewModel)base.ViewModel;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.SettingsView);

            RequestedOrientation = ScreenOrientation.Portrait;
        }

        public override void OnBackPressed()
        {
            // The base call finishes the activity first; the close command and the transition
            // override still run afterwards in the same call.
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
