/*
 * Once the title is removed, the SupportView layout is inflated in portrait. Back finishes the
 * screen, then executes the view model's close command and the back transition. Each resume tells
 * the view model to track the view.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Oblalin.SmartApp.Core.ViewModels.Support;
using Oblalin.SmartApp.View.Droid.Transitions;

namespace Oblalin.SmartApp.View.Droid.Views.Support
{
    /// <summary>
    /// Support menu: tutorials, troubleshooting, notifications and customer service.
    /// </summary>
    [Activity(Label = "SupportView", Theme = "@style/MaterialTheme")]
    public class SupportView : BaseActivity
    {
        public new SupportViewModel ViewModel => (SupportViewModel)base.ViewModel;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.SupportView);

            RequestedOrientation = ScreenOrientation.Portrait;
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            // The close command runs after the base call has already finished the activity.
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
