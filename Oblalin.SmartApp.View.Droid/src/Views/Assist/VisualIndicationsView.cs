/*
 * Shows the alert signals layout with the alarms header, locked to portrait with no title bar.
 * Back handling closes the view model and plays the back transition, and every resume reports the
 * view to tracking.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Oblalin.SmartApp.Core.ViewModels.Assist;
using Oblalin.SmartApp.Core.ViewModels.Assist.VisualIndications;
using Oblalin.SmartApp.View.Droid.Transitions;
using Oblalin.SmartApp.Core.ViewModels;

namespace Oblalin.SmartApp.View.Droid.Views.Assist
{
    [Activity(
        Theme = "@style/MaterialTheme",
        Label = "Daily Check",
        Name = "oblalin.smartapp.view.droid.views.assist.VisualIndicationsView"
    )]
    public class VisualIndicationsView : BaseActivity
    {
        public new VisualIndicationsViewModel ViewModel
        {
            get { return (VisualIndicationsViewModel)base.ViewModel; }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.NoTitle);

			// The layout is AlertSignalsView, even though the view model and class are about
			// visual indications.
			SetContentView(Resource.Layout.AlertSignalsView);
			RequestedOrientation = ScreenOrientation.Portrait;

			var titleImageView = FindViewById<ImageView>(Resource.Id.TitleTextImageView);
			titleImageView.SetImageResource(Resource.Drawable.alarms_screen_header);

		    var backButton = FindViewById<ImageButton>(Resource.Id.BackButton);
		    // The back button runs the same back handling as the system back key.
		    backButton.Click += (o, e) =>
		    {
				OnBackPressed();
			};
        }

        /// <summary>
        /// Base handling comes first, then the view model's close command, then the back animation
        /// override.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            ViewModel.CloseCommand.Execute();
			TransitionHelper.OverrideBackTransition(this);
		}

        /// <summary>
        /// This runs on each resume, so tracking fires every time the screen returns to the
        /// foreground.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            ViewModel.TrackView();
        }
    }
}
