/*
 * Shows a notifications screen with a banner and hands navigation and view tracking to its view
 * model. The toolbar back button and the system back key both go through OnBackPressed. That
 * method finishes the activity, runs the view model's CloseCommand, and then applies the back
 * transition. OnResume reports the screen to tracking each time it returns to the foreground, not
 * only on first creation.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Oblalin.SmartApp.Core.ViewModels.Assist;
using Oblalin.SmartApp.View.Droid.Transitions;
using Orientation = Android.Widget.Orientation;
using WindowFeatures = Android.Views.WindowFeatures;

namespace Oblalin.SmartApp.View.Droid.Views.Assist
{
    [Activity(Label = "Notifications", Theme = "@style/MaterialTheme", Name = "oblalin.smartapp.view.droid.views.assist.NotificationsView")]
    public class NotificationsView : BaseActivity
    {
        /// <summary>
        /// Shadows the base ViewModel with a typed cast; an InvalidCastException follows if this
        /// activity is bound to another view model type.
        /// </summary>
        public new NotificationsViewModel ViewModel => (NotificationsViewModel)base.ViewModel;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Window features must be requested before SetContentView adds content, or Android
            // rejects the request.
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.Notifications);

            RequestedOrientation = ScreenOrientation.Portrait;
            FindViewById<ImageView>(Resource.Id.banner).SetImageResource(Resource.Drawable.bannerCompatibilityChecks);

            // wire up toolbar back button
            var toolbarBackButton = FindViewById<ImageButton>(Resource.Id.toolbarBackButton);
            // The toolbar button closes the screen the same way as the system back.
            toolbarBackButton.Click += (o, e) =>
            {
                OnBackPressed();
            };
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            ViewModel.CloseCommand.Execute();
            // Runs after base.OnBackPressed has started finishing the activity, so the transition
            // it sets applies to this close.
            TransitionHelper.OverrideBackTransition(this);
        }

        protected override void OnResume()
        {
            base.OnResume();
            ViewModel.TrackView();
        }
    }
}
