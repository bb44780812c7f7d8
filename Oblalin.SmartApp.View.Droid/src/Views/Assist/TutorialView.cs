/*
 * Presents the basic tutorial screen in portrait with a fixed header image. The back button and
 * the back key both close the view model and play the back transition, and every resume reports
 * the view to tracking.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Oblalin.SmartApp.Core.ViewModels.Assist;
using Oblalin.SmartApp.View.Droid.Transitions;
using Android.Animation;
using Oblalin.SmartApp.Core.ViewModels;

namespace Oblalin.SmartApp.View.Droid.Views.Assist
{
    [Activity(
        Theme = "@style/MaterialTheme",
        Label = "Tutorial",
        Name = "oblalin.smartapp.view.droid.views.assist.TutorialView"
    )]
    public class TutorialView : BaseActivity
    {
        public new TutorialViewModel ViewModel
        {
            get { return (TutorialViewModel)base.ViewModel; }
        }

        /// <summary>
        /// The window feature is requested between base.OnCreate and SetContentView, matching the
        /// order the other assist screens follow.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.NoTitle);
            
            SetContentView(Resource.Layout.BasicTutorialView);
            RequestedOrientation = ScreenOrientation.Portrait;
            
            var titleImageView = FindViewById<ImageView>(Resource.Id.TitleTextImageView);
            titleImageView.SetImageResource(Resource.Drawable.tutorial_screen_header);

			var backButton = FindViewById<ImageButton>(Resource.Id.BackButton);
		    // The back button runs the same back handling as the system back key.
		    backButton.Click += (o, e) =>
		    {
				OnBackPressed();
			};
		}

        /// <summary>
        /// Base handling runs first, then the close command and the transition override. The back
        /// button reuses this whole sequence.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            ViewModel.CloseCommand.Execute();
			TransitionHelper.OverrideBackTransition(this);
		}

        /// <summary>
        /// This runs on every resume, not only on first display, so returning from another screen
        /// records another view.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            ViewModel.TrackView();
        }

        private void RunTutorialButtonClick(object sender, System.EventArgs e)
        {
            TransitionHelper.OverrideSlideInFromRightTransition(this);
        }
    }
}
