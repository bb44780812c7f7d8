/*
 * Displays the melody screen in portrait with no title bar and a fixed header image. Back handling
 * closes the view model and plays the back transition, and every resume reports the view to
 * tracking.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Oblalin.SmartApp.Core.ViewModels.Assist;
using Oblalin.SmartApp.View.Droid.Transitions;
using Oblalin.SmartApp.Core.ViewModels;

namespace Oblalin.SmartApp.View.Droid.Views.Assist
{
	[Activity(
		Theme = "@style/MaterialTheme",
		Label = "Daily Check",
		Name = "oblalin.smartapp.view.droid.views.assist.MelodyView"
    )]
	public class MelodyView : BaseActivity
	{
		public new MelodyViewModel ViewModel
		{
			get { return (MelodyViewModel)base.ViewModel; }
		}

		/// <summary>
		/// The title bar is requested off after base.OnCreate and before SetContentView, which is
		/// the same order the other assist screens use.
		/// </summary>
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			RequestWindowFeature(WindowFeatures.NoTitle);

			SetContentView(Resource.Layout.MelodyView);
			RequestedOrientation = ScreenOrientation.Portrait;

			var titleImageView = FindViewById<ImageView>(Resource.Id.TitleTextImageView);
			titleImageView.SetImageResource(Resource.Drawable.melody_screen_header);

		    var backButton = FindViewById<ImageButton>(Resource.Id.BackButton);
			// The back button behaves like the hardware back key, closing the view model and
			// applying the back transition animation.
			backButton.Click += (o, e) =>
			{
				OnBackPressed();
			};
		}

		/// <summary>
		/// Base handling runs first, then the view model's close command, then the transition
		/// override.
		/// </summary>
		public override void OnBackPressed()
		{
			base.OnBackPressed();
			ViewModel.CloseCommand.Execute();
			TransitionHelper.OverrideBackTransition(this);
		}

		/// <summary>
		/// This runs on every return to the foreground, not only on first display, so TrackView is
		/// called each time the screen comes back.
		/// </summary>
		protected override void OnResume()
		{
			base.OnResume();
			ViewModel.TrackView();
		}
	}
}
