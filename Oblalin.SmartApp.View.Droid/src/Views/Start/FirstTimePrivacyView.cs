/*
 * Runs the privacy consent screen. It shows HTML content from the view model in a WebView and
 * records the usage-data choice in TrackingEnabled. The two handlers carry [Export], which makes
 * them callable from Java by name, as an XML onClick handler would be. OnCreate also asks for
 * fine-location permission, and the answer is only passed to PermissionService. Back works only
 * outside first-time use.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Webkit;
using Android.Widget;
using Oblalin.SmartApp.Core.ViewModels.Start;
using Oblalin.SmartApp.View.Droid.Services;
using Oblalin.SmartApp.View.Droid.Transitions;
using Java.Interop;
using Orientation = Android.Widget.Orientation;
using WindowFeatures = Android.Views.WindowFeatures;

namespace Oblalin.SmartApp.View.Droid.Views.Start
{
    [Activity(Label = "FirstTimePrivacyView", Theme = "@style/MaterialTheme")]
    public class FirstTimePrivacyView : BaseActivity
    {
        public new FirstTimePrivacyViewModel ViewModel => (FirstTimePrivacyViewModel)base.ViewModel;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.FirstTimePrivacyLayout);

            RequestedOrientation = ScreenOrientation.Portrait;

            // restore state
            if (!ViewModel.IsFirstTimeUse)
            {
                if (ViewModel.TrackingEnabled)
                {
                    FindViewById<RadioButton>(Resource.Id.sendUsageDataYesRadioButton).Checked = true;
                }
                else
                {
                    FindViewById<RadioButton>(Resource.Id.sendUsageDataNoRadioButton).Checked = true;
                }
            }

            // load html content
            var webView = FindViewById<WebView>(Resource.Id.webView);
            // Scripts in the loaded HTML content run in this WebView.
            webView.Settings.JavaScriptEnabled = true;

            // The OR keeps the text view's existing paint flags and adds only the underline.
            FindViewById<TextView>(Resource.Id.externalLinkButton).PaintFlags |= PaintFlags.UnderlineText;
            // The base URL lets relative links and resources in the HTML resolve. A null MIME type
            // makes the WebView treat the data as HTML, and null encoding and history URL leave
            // their defaults.
            webView.LoadDataWithBaseURL(ViewModel.BaseUrl, ViewModel.HtmlContent, null, null, null);

            // Asked at the end of setup; the answer arrives in OnRequestPermissionsResult.
            PermissionService.RequestAccessFineLocationPermissionIfNeeded(this);
        }

        [Export]
        public void HandleUserAgreedToSendDiagnosticsAndUsage(Android.Views.View view)
        {
            // Takes effect on the tap itself; there is no separate confirm step on this screen.
            ViewModel.TrackingEnabled = true;
        }

        [Export]
        public void HandleUserDisagreedToSendDiagnosticsAndUsage(Android.Views.View view)
        {
            ViewModel.TrackingEnabled = false;
        }

        public override void OnBackPressed()
        {
            // Back is ignored during first-time use, so the choice cannot be skipped.
            if (!ViewModel.IsFirstTimeUse)
            {
                base.OnBackPressed();
                ViewModel.CloseCommand.Execute();
                TransitionHelper.OverrideBackTransition(this);
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Only forwards the result; unlike the detect screen, no scan or dialog follows here.
            PermissionService.ConnectGoogleApiClientIfPossible(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        protected override void OnResume()
        {
            base.OnResume();
            ViewModel.TrackView();
        }
    }
}
