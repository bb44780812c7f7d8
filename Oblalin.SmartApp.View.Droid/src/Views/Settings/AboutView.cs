/*
 * OnCreate inflates the layout before looking up aboutWebView, so the web view exists when the
 * view model's HTML is loaded into it. Relative links in that HTML resolve against the view
 * model's BaseUrl. Back closes through the view model and plays the back transition, and each
 * resume is tracked.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Oblalin.SmartApp.Core.ViewModels.Settings;
using Oblalin.SmartApp.View.Droid.Transitions;

namespace Oblalin.SmartApp.View.Droid.Views.Settings
{
    /// <summary>
    /// About page: shows the HTML supplied by the view model.
    /// </summary>
    [Activity(Label = "AboutView", Theme = "@style/MaterialTheme")]
    public class AboutView : BaseActivity
    {
        public new AboutViewModel ViewModel => (AboutViewModel)base.ViewModel;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.AboutView);

            RequestedOrientation = ScreenOrientation.Portrait;

            var webView = FindViewById<WebView>(Resource.Id.aboutWebView);
            // A null MIME type is taken as text/html and a null history URL as about:blank; the
            // encoding is left to WebView.
            webView.LoadDataWithBaseURL(ViewModel.BaseUrl, ViewModel.HtmlContent, null, null, null);
        }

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
