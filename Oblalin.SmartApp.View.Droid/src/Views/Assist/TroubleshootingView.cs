/*
 * Shows troubleshooting help as HTML from the view model in a WebView with JavaScript enabled.
 * Going back closes the view model and plays the back transition, and every resume reports the
 * view to tracking.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Oblalin.SmartApp.Core.ViewModels.Assist;
using Oblalin.SmartApp.View.Droid.Transitions;
using Oblalin.SmartApp.Core.ViewModels;

namespace Oblalin.SmartApp.View.Droid.Views.Assist
{
	[Activity(
		Theme = "@style/MaterialTheme",
		Label = "Troubleshooting",
		Name = "oblalin.smartapp.view.droid.views.assist.TroubleshootingView"
    )]
	public class TroubleshootingView : BaseActivity
	{
		public new TroubleshootingViewModel ViewModel
		{
			get { return (TroubleshootingViewModel)base.ViewModel; }
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			RequestWindowFeature(WindowFeatures.NoTitle);

			SetContentView(Resource.Layout.TroubleshootingView);
			RequestedOrientation = ScreenOrientation.Portrait;

			var titleImageView = FindViewById<ImageView>(Resource.Id.TitleTextImageView);
			titleImageView.SetImageResource(Resource.Drawable.connection_screen_header);

		    // The view model must already hold its content when OnCreate runs, because the HTML is
		    // loaded once here and not reloaded later.
		    var webView = FindViewById<WebView>(Resource.Id.HtmlWebview);
            webView.Settings.JavaScriptEnabled = true;
		    // The HTML string is loaded against BaseUrl, so relative links and assets resolve from
		    // there. The null MIME type, encoding and history URL leave those to WebView's
		    // defaults.
		    webView.LoadDataWithBaseURL(ViewModel.BaseUrl, ViewModel.HtmlContent, null, null, null);

			var backButton = FindViewById<ImageButton>(Resource.Id.BackButton);
			// The back button runs the same back handling as the system back key.
			backButton.Click += (o, e) =>
			{
				OnBackPressed();
			};
		}

		/// <summary>
		/// The activity's base handling runs before the close command and the back animation.
		/// </summary>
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
